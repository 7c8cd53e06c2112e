/*
 * Models an Ethernet II frame: a six-byte destination, a six-byte source and a two-byte EtherType
 * ahead of a payload. A frame is either parsed from raw bytes or built from addresses, and GetRaw
 * from UserPacket then joins GetHeader to the payload. The address properties convert between byte
 * arrays and hex text through StringHexConvert. Each setter replaces input of the wrong length
 * with a fixed default rather than throwing.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Selmeria.StringConvert.HexConvert;

namespace Selmeria.SyslogServer.Package
{
    public class UserEthPacket : UserPacket
    {
        private byte[] _ethSrcAddressByte;
        private byte[] _ethDestAddressByte;
        private byte[] _ethType;

        public UserEthPacket()
        {
        }
        /// <summary>
        /// Splits raw in wire order: bytes 0-5 are the destination, 6-11 the source, 12-13 the
        /// type, and the rest the payload, so a 60-byte frame gives a 46-byte payload. Fewer than
        /// 14 bytes throws.
        /// </summary>
        public UserEthPacket(byte[] raw)
        {
            if (raw.Length >= 14)
            {
                _ethDestAddressByte = raw.Skip(0).Take(6).ToArray();
                _ethSrcAddressByte = raw.Skip(6).Take(6).ToArray();
                _ethType = raw.Skip(12).Take(2).ToArray();
                base.Payload = raw.Skip(14).Take(raw.Length - 14).ToArray();
            }
            else
            {
                throw new Exception("乙太網路封包長度不足");
            }
        }
        /// <summary>
        /// Any address whose length is not six becomes the broadcast address ff:ff:ff:ff:ff:ff, and
        /// the type is set to 0x0800, the IPv4 EtherType. Both arrays are cloned, so later changes
        /// by the caller do not reach the frame.
        /// </summary>
        public UserEthPacket(byte[] srcAddress, byte[] destArrdess)
        {
            if (srcAddress.Count() != 6)
            {
                srcAddress = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            }
            if (destArrdess.Count() != 6)
            {
                destArrdess = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            }

            _ethSrcAddressByte = (byte[])srcAddress.Clone();
            _ethDestAddressByte = (byte[])destArrdess.Clone();
            _ethType = new byte[] { 0x08, 0x00 };
        }
        public UserEthPacket(byte[] srcAddress, byte[] destArrdess, byte[] payload)
        {
            _ethSrcAddressByte = (byte[])srcAddress.Clone();
            _ethDestAddressByte = (byte[])destArrdess.Clone();
            base.Payload = (byte[])payload.Clone();
        }

        public string EthSrcAddress
        {
            get
            {
                return StringHexConvert.ByteArrayToHexString(_ethSrcAddressByte) ?? "00 00 00 00 00 00";
            }
            set
            {
                // Colons and dashes are turned into spaces first, so "AA:BB:CC:DD:EE:FF" and
                // "AA-BB-CC-DD-EE-FF" both reach HexStringToByteArray as space-separated hex. Any
                // result other than six bytes leaves an all-zero address.
                byte[] tem = StringHexConvert.HexStringToByteArray(value.Replace(":", " ").Replace("-", " "));
                if (tem.Length == 6)
                {
                    _ethSrcAddressByte = tem;
                }
                else
                {
                    _ethSrcAddressByte = new byte[6];
                }
            }
        }
        public string EthDestAddress
        {
            get
            {
                return StringHexConvert.ByteArrayToHexString(_ethDestAddressByte) ?? "00 00 00 00 00 00";
            }
            set
            {
                // Uses the same separator handling and zero fallback as EthSrcAddress.
                byte[] tem = StringHexConvert.HexStringToByteArray(value.Replace(":", " ").Replace("-", " "));
                if (tem.Length == 6)
                {
                    _ethDestAddressByte = tem;
                }
                else
                {
                    _ethDestAddressByte = new byte[6];
                }
            }
        }
        public byte[] EthType
        {
            get
            {
                // Anything other than a two-byte type reads back as 0x0800. A copy is returned, so
                // callers cannot change the stored field.
                if (_ethType != null && _ethType.Length == 2)
                {
                    return (byte[])_ethType.Clone();
                }
                else
                {
                    return new byte[] { 0x08, 0x00 };
                }

            }
            set
            {
                if (value.Length == 2)
                {
                    _ethType = (byte[])value.Clone();
                }
                else
                {
                    _ethType = new byte[] { 0x08, 0x00 };
                }
            }
        }

        /// <summary>
        /// Yields the 14-byte header in wire order: destination first, then source, then type.
        /// </summary>
        public override byte[] GetHeader()
        {
            List<Byte> returnRaw = new List<byte>();
            returnRaw.AddRange(_ethDestAddressByte);
            returnRaw.AddRange(_ethSrcAddressByte);
            returnRaw.AddRange(_ethType);
            return returnRaw.ToArray();
        }
    }
}
