/*
 * Models a UDP datagram: an eight-byte header of source port, destination port, length and
 * checksum ahead of a payload. Ports are held as host-order bytes and written big-endian by
 * GetHeader. The IPv4 addresses are not part of the UDP header but feed the checksum's
 * pseudo-header. They start zeroed when parsed and are filled by UserIPv4Packet.Decapsulation, or
 * read by its Encapsulation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmeria.SyslogServer.Package
{
    public class UserUdpPacket : UserPacket
    {
        private byte[] _internetSrcIP;
        private byte[] _internetDestIP;
        private byte[] _srcPort;
        private byte[] _destPort;

        public UserUdpPacket()
        {

        }
        public UserUdpPacket(byte[] raw)
        {
            if (raw.Length >= 8)
            {
                // The addresses start as zeros because the datagram bytes do not contain them.
                InternetSrcIP = new byte[4];
                InternetDestIP = new byte[4];
                // Ports are read in network order, as GetHeader writes them.
                SrcPort = (UInt16)((raw[0] << 8) + raw[1]);
                DestPort = (UInt16)((raw[2] << 8) + raw[3]);
                // Bytes 4-7, the length and checksum, are skipped; both are recomputed from the
                // payload when the header is built.
                base.Payload = raw.Skip(8).ToArray();
            }
            else
            {
                throw new Exception("UDP 封包長度異常");
            }
        }
        public byte[] InternetSrcIP
        {
            get
            {
                if (_internetSrcIP == null)
                {
                    return new byte[4];
                }
                else
                {
                    return (byte[])_internetSrcIP.Clone();
                }
            }
            set
            {
                if (value.Length == 4)
                {
                    _internetSrcIP = (byte[])value.Clone();
                }
                else
                {
                    _internetSrcIP = new byte[4];
                }
            }
        }
        public byte[] InternetDestIP
        {
            get
            {
                if (_internetDestIP == null)
                {
                    return new byte[4];
                }
                else
                {
                    return (byte[])_internetDestIP.Clone();
                }
            }
            set
            {
                if (value.Length == 4)
                {
                    _internetDestIP = (byte[])value.Clone();
                }
                else
                {
                    _internetDestIP = new byte[4];
                }
            }
        }
        public byte[] TransportProtocol
        {
            get
            {
                // A zero byte followed by protocol 17, the pseudo-header's protocol field.
                return new byte[2] { 0x00, 0x11 };
            }
        }
        public UInt16 SrcPort
        {
            get
            {
                // Ports round-trip through BitConverter in host byte order. Reading a port that
                // was never set throws, because the array is still null.
                return BitConverter.ToUInt16(_srcPort, 0);
            }
            set
            {
                _srcPort = BitConverter.GetBytes(value).ToArray();
            }
        }
        public UInt16 DestPort
        {
            get
            {
                return BitConverter.ToUInt16(_destPort, 0);
            }
            set
            {
                _destPort = BitConverter.GetBytes(value).ToArray();
            }
        }
        public int Length
        {
            // Header plus payload, for example 8 + 20 = 28 for a 20-byte payload.
            get { return (UInt16)(8 + base.Payload.Length); }
        }

        private byte[] GetCheckSum()
        {
            // Builds the pseudo-header first (source and destination address, zero and protocol,
            // UDP length), then the UDP header without its checksum field, which counts as zero
            // and adds nothing, then the payload. That is why Length appears twice.
            List<Byte> target = new List<byte>();
            target.AddRange(InternetSrcIP);
            target.AddRange(InternetDestIP);
            target.AddRange(TransportProtocol);
            target.AddRange(BitConverter.GetBytes((UInt16)Length).Reverse());
            target.AddRange(BitConverter.GetBytes(SrcPort).Reverse());
            target.AddRange(BitConverter.GetBytes(DestPort).Reverse());
            target.AddRange(BitConverter.GetBytes((UInt16)Length).Reverse());
            target.AddRange(base.Payload);
            // An odd total gets one zero byte so the last 16-bit word is whole.
            if (target.Count % 2 != 0)
            {
                target.Add((byte)0x00);
            }
            UInt32 tem = 0;
            for (int i = 0; i < target.Count / 2; i++)
            {
                UInt16 cut = 0x0;
                cut += (UInt16)(target[i * 2] << 8);
                cut += target[i * 2 + 1];
                tem += cut;
            }
            // Two folds: the first can carry once more, the second takes that carry in.
            tem = (tem & 0xffff) + (tem >> 16);
            tem = (tem & 0xffff) + (tem >> 16);

            // One's complement of the folded sum, high byte first on a little-endian host.
            return new byte[] { (byte)(BitConverter.GetBytes(tem)[1] ^ 0xff), (byte)(BitConverter.GetBytes(tem)[0] ^ 0xff) };
        }
        public override byte[] GetHeader()
        {
            List<Byte> returnRaw = new List<byte>();
            try
            {
                // Each 16-bit field is reversed to big-endian on a little-endian host. Any
                // exception, such as an unset port, is swallowed and the bytes added so far are
                // returned, so the header can come back short or empty.
                returnRaw.AddRange(BitConverter.GetBytes(SrcPort).Reverse());
                returnRaw.AddRange(BitConverter.GetBytes(DestPort).Reverse());
                returnRaw.AddRange(BitConverter.GetBytes((UInt16)Length).Reverse());
                returnRaw.AddRange(GetCheckSum());
            }
            catch (Exception)
            {
            }
            return returnRaw.ToArray();
        }
    }
}
