/*
 * Wraps one captured UserPacket and turns it into SharpPcap RawCapture frames, either as-is or
 * with its syslog payload DES-encrypted or decrypted, or into an IWReportPacket built from its
 * transport payload. The encrypt and decrypt paths peel Ethernet, IPv4, UDP and syslog layers off
 * the packet, replace the innermost layer, then wrap it back outward. The DES transforms exist
 * only when the constructor is asked for encryption, and Dispose releases them.
 */
using DevComponents.DotNetBar;
using PacketDotNet;
using SharpPcap;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Security.Cryptography;
using Selmeria.SyslogServer.Package;
using System.Linq;

namespace TurboRoamingAnalyzer.Package
{
    public class TraPackage : IDisposable
    {
        public UserPacket up { get; set; }
        DESCryptoServiceProvider des;

        ICryptoTransform ensencrypt;
        ICryptoTransform desencrypt;

        private string key { get; set; }
        private string iv { get; set; }

        /// <summary>
        /// Without isEncryption the transform fields stay null, so the encryptor and decryptor
        /// methods fail inside their try blocks and return null.
        /// </summary>
        public TraPackage(UserPacket up, bool isEncryption = false)
        {
            this.up = up;
            if (isEncryption)
            {
                this.key = "";
                this.iv = "";

                des = new DESCryptoServiceProvider();

                des.Key = System.Text.Encoding.ASCII.GetBytes(key);
                des.IV = System.Text.Encoding.ASCII.GetBytes(iv);

                ensencrypt = des.CreateEncryptor();
                desencrypt = des.CreateDecryptor();
            }
        }

        public RawCapture GetRawCapture()
        {
            return new RawCapture(LinkLayers.Ethernet, new PosixTimeval(), up.GetRaw());
        }

        public RawCapture GetRawCaptureEncryptor()
        {
            // The Ethernet layer is rebuilt from the full raw frame, while the inner layers are
            // peeled off the packet one at a time.
            UserEthPacket UserEth = new UserEthPacket(up.GetRaw());
            UserIPv4Packet UserIPv4 = up.Decapsulation<UserIPv4Packet>();
            UserUdpPacket UserUdp = UserIPv4.Decapsulation<UserUdpPacket>();
            UserSyslogPacket UserSyslog = UserUdp.Decapsulation<UserSyslogPacket>();

            try
            {
                List<byte> data = new List<byte>();
                // A fresh 16-byte GUID goes in front of the syslog bytes, and
                // GetRawCaptureDecryptor drops exactly 16 bytes after decrypting.
                data.AddRange(Guid.NewGuid().ToByteArray());
                data.AddRange(UserSyslog.GetRaw());
                byte[] contentArray = ensencrypt.TransformFinalBlock(data.ToArray(), 0, data.Count);
                // Ciphertext is carried as Base64 text. For example, a 16-byte GUID plus a 20-byte
                // message is 36 bytes, PKCS7-padded to 40 (DES blocks are 8 bytes), which gives 56
                // Base64 characters.
                contentArray = System.Text.Encoding.UTF8.GetBytes(Convert.ToBase64String(contentArray));
                UserSyslogPacket encSyslog = new UserSyslogPacket(contentArray);

                // Wrapping goes innermost first, so each outer layer takes in the already updated
                // inner one.
                UserUdp.Encapsulation(encSyslog);
                UserIPv4.Encapsulation(UserUdp);
                UserEth.Encapsulation(UserIPv4);

                return new RawCapture(LinkLayers.Ethernet, new PosixTimeval(), UserEth.GetRaw());
            }
            catch (Exception) { }

            // Any exception thrown while encrypting or rebuilding ends here, and the caller gets
            // null instead of a frame.
            return null;
        }

        public RawCapture GetRawCaptureDecryptor()
        {
            UserEthPacket UserEth = new UserEthPacket(up.GetRaw());
            UserIPv4Packet UserIPv4 = up.Decapsulation<UserIPv4Packet>();
            UserUdpPacket UserUdp = UserIPv4.Decapsulation<UserUdpPacket>();
            UserSyslogPacket UserSyslog = UserUdp.Decapsulation<UserSyslogPacket>();

            try
            {
                // Reverses the encryptor step by step: UTF-8 text, then Base64 decode, then DES
                // decrypt, then drop the 16 GUID bytes.
                byte[] contentArray = Convert.FromBase64String(System.Text.Encoding.UTF8.GetString(UserSyslog.GetRaw()));
                UserSyslogPacket decSyslog = new UserSyslogPacket(
                    desencrypt.TransformFinalBlock(contentArray, 0, contentArray.Length).Skip(16).ToArray());

                UserUdp.Encapsulation(decSyslog);
                UserIPv4.Encapsulation(UserUdp);
                UserEth.Encapsulation(UserIPv4);

                return new RawCapture(LinkLayers.Ethernet, new PosixTimeval(), UserEth.GetRaw());
            }
            catch (Exception) { }

            return null;
        }

        public Data.Packets.PcapPacket GetPcapPacket()
        {
            RawCapture rawpacket = GetRawCapture();

            // The unchanged frame is parsed again with PacketDotNet so each protocol layer can be
            // pulled out by type.
            Packet packet = Packet.ParsePacket(rawpacket.LinkLayerType, rawpacket.Data);

            EthernetPacket ethPacket = packet.Extract<EthernetPacket>();
            IPPacket ipPacket = packet.Extract<IPPacket>();
            TcpPacket tcpPacket = packet.Extract<TcpPacket>();
            UdpPacket udpPacket = packet.Extract<UdpPacket>();

            Data.Packets.PcapPacket pcapPacket = null;

            // TCP payload is used before UDP. If the frame has neither, the method returns null.
            if (tcpPacket != null)
            {
                pcapPacket = new Data.Packets.IWReportPacket(rawpacket.Timeval.Date.ToLocalTime(), ethPacket.SourceHardwareAddress.ToString(), ipPacket.SourceAddress.ToString(), tcpPacket.PayloadData);
            }
            else if (udpPacket != null)
            {
                pcapPacket = new Data.Packets.IWReportPacket(rawpacket.Timeval.Date.ToLocalTime(), ethPacket.SourceHardwareAddress.ToString(), ipPacket.SourceAddress.ToString(), udpPacket.PayloadData);
            }
            return pcapPacket;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Null-conditional calls are needed because the DES objects exist only in encryption mode.
        /// With disposing false, nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ensencrypt?.Dispose();
                desencrypt?.Dispose();
                des?.Dispose();
            }
        }
    }
}
