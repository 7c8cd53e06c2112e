/*
 * Base for the layered packet types: each subclass supplies GetHeader, and GetRaw joins that
 * header to a copy of Payload. Encapsulation stores another packet's full raw bytes as this
 * payload. Decapsulation<T> goes the other way, building a T from the payload through its
 * byte-array constructor and returning null if that fails.
 */
using System;
using System.Linq;

namespace Selmeria.SyslogServer.Package
{
    public abstract class UserPacket
    {
        public abstract byte[] GetHeader();
        protected byte[] Payload { get; set; }

        public UserPacket()
        {
        }
        public UserPacket(byte[] payload)
        {
        }

        public byte[] GetPayload()
        {
            if (Payload == null)
            {
                return new byte[0];
            }
            return (byte[])(Payload.Clone());
        }
        public byte[] GetRaw()
        {
            return GetHeader().Concat(GetPayload()).ToArray();
        }

        public virtual void Encapsulation(UserPacket userPacket)
        {
            Payload = userPacket.GetRaw();
        }
        public virtual T Decapsulation<T>() where T : UserPacket
        {
            try
            {
                return Activator.CreateInstance(typeof(T), new object[] { Payload }) as T;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
