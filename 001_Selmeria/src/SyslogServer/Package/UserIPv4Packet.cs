/*
 * Models a 20-byte IPv4 header with no options ahead of a payload. Most fields are fixed: version
 * 4, header length 5 words, TTL 64, protocol 17 (UDP) and the Don't Fragment flag. Only the two
 * addresses and the payload vary, and the total length is derived from the payload. Encapsulating
 * a UDP packet copies its addresses up into this header, and decapsulating one copies them down,
 * because the UDP checksum needs them but the UDP header does not carry them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmeria.SyslogServer.Package
{
    public class UserIPv4Packet : UserPacket
    {
        private byte[] _InternetSrcIP;
        private byte[] _InternetDestIP;

        public UserIPv4Packet()
        {
        }
        /// <summary>
        /// Only the addresses at offsets 12 and 16 and the payload after byte 20 are kept. The
        /// other header fields are not read, since their getters return fixed values.
        /// </summary>
        public UserIPv4Packet(byte[] raw)
        {
            if (raw.Length >= 20)
            {
                InternetSrcIP = raw.Skip(12).Take(4).ToArray();
                InternetDestIP = raw.Skip(16).Take(4).ToArray();
                base.Payload = raw.Skip(20).Take(raw.Length - 20).ToArray();
            }
            else
            {
                throw new Exception("IPv4 封包長度異常");
            }
        }


        public byte InternetVersion
        {
            get
            {
                return 0x04;
            }
        }
        public byte InternetHeaderLength
        {
            get
            {
                return 0x05;
            }
        }
        public byte InternetTypeOfService
        {
            get
            {
                return 0x00;
            }
        }
        public byte[] InternetTotalLength
        {
            get
            {
                // Payload plus the 20 header bytes, as a big-endian 16-bit value on a
                // little-endian host: a 100-byte payload gives 120, bytes 00 78.
                return BitConverter.GetBytes((UInt16)(base.Payload.Length + 20)).Reverse().ToArray();
            }
        }
        public byte[] InternetID
        {
            get
            {
                byte[] ID = new byte[2];
                return ID;
            }
        }
        public byte InternetFlags
        {
            get
            {
                return 0x02;
            }
        }
        public byte[] InternetFragmentOffset
        {
            get
            {
                return new byte[2];
            }
        }
        public byte InternetTTL
        {
            get
            {
                return 64;
            }
        }
        public byte TransportProtocol
        {
            get
            {
                return 17;
            }
        }
        public byte[] InternetSrcIP
        {
            get
            {
                if (_InternetSrcIP == null)
                {
                    return new byte[4];
                }
                else
                {
                    return (byte[])_InternetSrcIP.Clone();
                }
            }
            set
            {
                if (value.Length == 4)
                {
                    _InternetSrcIP = (byte[])value.Clone();
                }
                else
                {
                    _InternetSrcIP = new byte[4];
                }
            }
        }
        public byte[] InternetDestIP
        {
            get
            {
                if (_InternetDestIP == null)
                {
                    return new byte[4];
                }
                else
                {
                    return (byte[])_InternetDestIP.Clone();
                }
            }
            set
            {
                if (value.Length == 4)
                {
                    _InternetDestIP = (byte[])value.Clone();
                }
                else
                {
                    _InternetDestIP = new byte[4];
                }
            }
        }

        public override byte[] GetHeader()
        {
            List<Byte> target = new List<byte>();
            // 4 << 4 plus 5 gives 0x45.
            target.Add((byte)((InternetVersion << 4) + InternetHeaderLength));
            target.Add(InternetTypeOfService);
            target.AddRange(InternetTotalLength);
            target.AddRange(InternetID);
            // The flags take the top three bits of byte 6: 2 << 5 is 0x40, the Don't Fragment bit.
            // The zero fragment offset fills the rest of byte 6 and all of byte 7.
            target.Add((byte)((InternetFlags << 5) + InternetFragmentOffset[1]));
            target.Add(InternetFragmentOffset[0]);
            target.Add(InternetTTL);
            target.Add(TransportProtocol);
            // The checksum field is written as zero first, because the checksum is computed over
            // the header with that field zeroed and then stored at bytes 10 and 11.
            target.AddRange(new byte[2]);
            target.AddRange(InternetSrcIP);
            target.AddRange(InternetDestIP);

            UInt32 tem = 0;
            // Sums the ten big-endian 16-bit words of the header into a 32-bit total.
            for (int i = 0; i < target.Count / 2; i++)
            {
                UInt16 cut = 0x0;
                cut += (UInt16)(target[i * 2] << 8);
                cut += target[i * 2 + 1];
                tem += cut;
            }
            // Adds the carry above bit 16 back into the low half and keeps 16 bits.
            tem = (tem & 0xffff) + (tem >> 16);
            tem = tem & 0xffff;

            byte[] m = BitConverter.GetBytes(tem);

            // BitConverter puts the low byte first on a little-endian host, so m[1] is the high
            // byte. XOR with 0xff complements each byte, giving the one's complement high byte
            // first.
            target[10] = (byte)(m[1] ^ 0xff);
            target[11] = (byte)(m[0] ^ 0xff);
            return target.ToArray();
        }

        public override void Encapsulation(UserPacket value)
        {
            base.Encapsulation(value);
            // Only an object whose exact type is UserUdpPacket has its addresses copied; the base
            // call has already set this payload to that packet's raw bytes.
            if (value.GetType() == typeof(UserUdpPacket))
            {
                InternetSrcIP = (value as UserUdpPacket).InternetSrcIP;
                InternetDestIP = (value as UserUdpPacket).InternetDestIP;
            }
        }

        public override T Decapsulation<T>()
        {
            // The base builds T from this payload, and a UDP result then receives this header's
            // addresses so its own checksum can be computed.
            T value = base.Decapsulation<T>();
            if (typeof(T) == typeof(UserUdpPacket))
            {
                (value as UserUdpPacket).InternetSrcIP = (byte[])InternetSrcIP.Clone();
                (value as UserUdpPacket).InternetDestIP = (byte[])InternetDestIP.Clone();
                return value;
            }
            return value;
        }
    }
}
