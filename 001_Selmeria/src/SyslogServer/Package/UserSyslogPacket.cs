/*
 * Carries syslog message bytes with an empty header, so GetRaw returns just a copy of the payload.
 */
namespace Selmeria.SyslogServer.Package
{
    public class UserSyslogPacket : UserPacket
    {
        public UserSyslogPacket()
        {
        }
        public UserSyslogPacket(byte[] payload)
        {
            base.Payload = (byte[])payload.Clone();
        }


        public override byte[] GetHeader()
        {
            return new byte[0];
        }
    }
}
