
/*
 * Validation kinds numbered 1 to 10; zero, the default value of the enum, names no member.
 */
namespace PackLibrary.Access
{
    public enum ValidMode
    {
      Empty = 1,
      MinLength = 2,
      IPAddress = 3,
      NetMask = 4,
      BroadcastIP = 5,
      MulticastIP = 6,
      ReservedIP = 7,
      AtSameSubnet = 8,
      Integer = 9,
      PositiveInteger = 10
    };
}
