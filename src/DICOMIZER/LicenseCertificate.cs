using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;//Reads system files without locking
using System.Formats.Asn1; //Read .NET certificate
using System.Reflection;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Cryptography.Pkcs;
using System.Windows.Forms;


namespace DICOMIZER
{
    /// <summary>
    /// Decides IsExeValid, IsCorporate and IsValid once, in the constructor, from the running
    /// executable's signature and the current user's certificate store.
    /// </summary>
    internal class LicenseCertificate
    {
        /// <summary>
        /// True only if the executable key matches, a domain or machine name is found, and one
        /// store certificate passes the signature, date and SAN checks.
        /// </summary>
        internal bool IsValid { get; private set; } = false;
        internal bool IsExeValid { get; private set; } = false;
        /// <summary>
        /// Read by LoadDNS, so it must be set before DNS is first used.
        /// </summary>
        internal bool IsCorporate { get; private set; } = false;

        private RSA rsaPublicKey;
        // Under Mono the main module is the runtime, so elsewhere than Windows the program's own file is taken.
        private string _exePath => Environment.OSVersion.Platform == PlatformID.Win32NT ? Process.GetCurrentProcess().MainModule.FileName : Assembly.GetEntryAssembly().Location;
        private byte[] _publicKey => Convert.FromBase64String(_publicKeyBase64);
        private byte[] _sslcomIssuedPublicKey => Convert.FromBase64String(_sslcomIssuedPublicKeyBase64);

        /// <summary>
        /// Compared byte for byte with the public key of the certificate that signed the running
        /// executable.
        /// </summary>
        private readonly string _sslcomIssuedPublicKeyBase64 = "MIICCgKCAgEA3/NQfouytQRN+6AWpVfviQcANKMqWak+t94HARtNrDKVLql9PbdePxOlm2brWiyVdfac/" +
            "QaJljOQYIv/dp2Ka48OxiuY8P6LIOhVi6stzD+NUp5ABFUYgBsXDFC+YdFErQfmYnfdzVQ3nBuBH5RxWZbCsa1QdXdXaEzrwJPVtL5ERuLBw34qgbgPWN23bWmrKuaKNuWoUcH6nSRI+iUfowQq4MNDmZIq+J" +
            "P3HcWtY93df6ENWAi7ooOF7FtZrwVimM5hPKsPYjJqHtEWamkoq5mt7Wg3vLmsSmteMGquTkgslcOQmfZVcaO9GzYOQN9JU7jVaAqZA18Yr3XMahWd0z630fusfPMCEos4e3m58C+K9Xrs5GJoNnvoYzffYabDw" +
            "+Ki/C+r+R5J/kM3KSzhYfovpPwN9Wqomb75P60aOTgelhd46irkO54fZ14lj14SAGuE3RMCSR5biVw1s0PyvKW0+BwbNYVyiPGWAs93Eli4xhWLq6yJYtpWkzDYnA2YUEiNRiQhE8FvItO+1" +
            "Haux7dVDd/4Rr1h2UZ+4l89Rw1uOiMLOn7IXAqbda9vMqsduDLShp+v/HeMAUMLPOAp1kAnsEnCgn8QTkPeWg8TKsBMF0F32IZeoBxzHMqILp2pGsjqWS/c48WKv3/anru3UBnWq7WKwv1RMT0QmOcSAVECAw" +
            "EAAQ==";

        /// <summary>
        /// PKCS#1 RSAPublicKey, a SEQUENCE of modulus and exponent, that must have signed each
        /// licence certificate's TBSCertificate.
        /// </summary>
        private readonly string _publicKeyBase64 = "MIICCgKCAgEAs2CS8i4Qz7hPfhoNwmw1VXJN4Bb8QFa8zvi/+2HxmwM6L5dSmo5SOQDJmRXRxvhe01NRIwbNG10" +
            "AoPAo8bZTfTo/jJQJ6oNulzraaMM2w/fAUFvbhttEhpfxUiTrw/G7HZnBmx3HSvxKTzPQyHOYaa7KI+Mt6YSjUOWN8SZp+Hq1lkBYxg34w65gC3njV6oaAJqqpz6VKOzabCOZhmzoCiJO/DIOJexdLGz8OPbfq" +
            "4+WdpZBPRz2iogpCVcAzUb6i0s/0WiB4B019dynEL+B5k213+/I/9HgHnUGi4dI7FBfrlZG0hXuAP9GKZJyFVcZedjDSMbvfTw6YNQp4j2gevQn9goT8uYu4Hs2KW2XE5Qz1K94f2nGCf3KlWfx8sxDVGXZ" +
            "gEqqPg7qV7RPE1NCRqxpxZ5rn/4oS5aJA729upfV5hxCqoCUBgMOWUtSqDHVrJN+9cXeqXQAtCUprs/tLuVsO9O/RReH5lSt7Q0oV5GWWrVPf1jUKzKtina+UZPi/tvcv6YKYqvNRO/" +
            "8FQwrJ0h1RmIkjcdnXWOwvf3NkR3f28LMrmVc6CD/4FV/UYhZu8wRKI4Ri6I9qHcRV4nswBVfDbwEPt3xppmN9tn+t/2wqZgWnFPAwCN1YizNyKKGsfnvA0UYgzcUF4rFlYw/XB4z5ATUSZPI4Y8AYFG5" +
            "V2MCAwEAAQ==";

        /// <summary>
        /// The store search filters on this issuer and on a subject containing
        /// expectedSubjectCommonName. Both only narrow the candidates; the RSA signature check
        /// decides.
        /// </summary>
        private readonly string issuerDistinguishedName = "E=license@hrzkit.com, CN=DALVONEX License CA, O=DALVONEX Software Services, L=Tel Aviv, S=Israel, C=IL";
        private readonly string expectedSubjectCommonName = "MODALIZER+ License Key";
        private string _dns = null;
        /// <summary>
        /// Cached after the first read. A failed lookup is cached as an empty string and is not
        /// retried.
        /// </summary>
        private string DNS
        {
            get
            {
                if (_dns == null) LoadDNS();
                return _dns;
            }
        }

        /// <summary>
        /// Corporate editions bind the licence to the computer's domain, others to the machine
        /// name.
        /// </summary>
        private void LoadDNS()
        {
            try
            {
                if (IsCorporate)
                    _dns = Domain.GetComputerDomain().Name;
                else _dns = Environment.MachineName;
            }
            catch
            {
                // GetComputerDomain throws when the computer is not joined to a domain; the empty
                // name makes the constructor skip the search.
                _dns = "";
            }

        }
        private void LoadDNS2()
        {
            IPGlobalProperties adapterProperties = IPGlobalProperties.GetIPGlobalProperties();
            _dns = adapterProperties.DomainName;
        }


        public LicenseCertificate()
        {
            IsValid = false;

            // Order matters: this sets IsCorporate, which LoadDNS reads on the first DNS access
            // below.
            if (CompareExePublicKeyAndCheckCorp())
            {
                //Init the public key from the EXE 
                rsaPublicKey = CreateRsaProviderFromRsaPublicKey(_publicKey);
                //Load machine dns
                if (DNS != null && DNS != "")
                {
                    //Run the search algorithm that will set the success result to the global variable
                    IsValid = SearchForValidLicenseCertificate();
                }

            }
        }
        private bool CompareExePublicKeyAndCheckCorp()
        {
            // An unsigned file, or one signed with any other key, leaves both flags false.
            if (CompareExePublicKey(_sslcomIssuedPublicKey))
            {
                IsExeValid = true;
                // Throws when the file has no readable signature block. Nothing here catches it,
                // so the exception leaves the constructor.
                string desc = GetAuthAttributeDescription(_exePath);
                // string.Contains is ordinal and case-sensitive, so "Corporate" does not match.
                IsCorporate = desc != null && desc.Contains("corporate");
                return true;
            }
            else
            {
                IsExeValid = false;
                IsCorporate = false;
                return false;
            }

        }
        private bool CompareExePublicKey(byte[] pkToCompare)
        {
            try
            {
                // Throws for an unsigned file; the catch turns that into false.
                var fromCertFile = X509Certificate.CreateFromSignedFile(_exePath); //This methoed reads into memory and does not lock the file
                var cert = new X509Certificate2(fromCertFile);
                var pkExe = cert.GetPublicKey();
                // Lengths are compared first, so a key of a different length is rejected before
                // the loop.
                if (pkExe != null && pkToCompare != null && pkExe.Length == pkToCompare.Length)
                {
                    for (int i = 0; i < pkExe.Length; i++)
                    {
                        if (pkExe[i] != pkToCompare[i])
                            return false;
                    }
                    return true;
                }
            }
            catch { return false; }

            return false;
        }
        private bool SearchForValidLicenseCertificate()
        {
            // Only the current user's personal store is searched.
            var certCollection = FindLicenseCertificateInStore(StoreLocation.CurrentUser);

            var certCollectionEnum = certCollection.GetEnumerator();
            while (certCollectionEnum.MoveNext())
            {
                var cert = certCollectionEnum.Current;
                // The first certificate that passes every check ends the search. An exception from
                // a malformed certificate is not caught here.
                if (VerifyCertificate(cert))
                {
                    return true;
                }
            }
            return false;
        }

        private bool VerifyCertificate(X509Certificate2 cert)
        {
            AsnParseCert(cert, out byte[] tbsCertData, out byte[] signature); //parses the certificate for the rsa algoritem
            // The signature is checked before the dates and SAN.
            if (VerifySignature(tbsCertData, signature)) //verifies the cert hash numbers
            {
                //Final verifications
                if (VerifyExpiration(cert) && VerifyDomain(cert))
                    return true;
            }

            return false;
        }

        private bool VerifyDomain(X509Certificate2 cert)
        {
            var sanEntries = GetSubjectAlternativeNames(cert);
            foreach (string san in sanEntries)
            {
                // Only SAN entries with the "DNS:" prefix can match, and case is ignored. A
                // machine named ws01 matches "DNS:WS01".
                if (san.ToUpper() == ("DNS:" + DNS.ToUpper()))
                    return true;
            }
            return false;
        }

        private bool VerifyExpiration(X509Certificate2 cert)
        {
            // Compares whole days, inclusive at both ends, so a certificate expiring today still
            // passes for the rest of today. The date strings are local time and are parsed back
            // with the current culture.
            return Convert.ToDateTime(cert.GetExpirationDateString()).Date >= DateTime.Today
                && Convert.ToDateTime(cert.GetEffectiveDateString()).Date <= DateTime.Today.Date;
        }
        private X509Certificate2Collection FindLicenseCertificateInStore(StoreLocation storeLocation = StoreLocation.CurrentUser)
        {
            //lines to find the installed verified license certificat
            X509Store store = new X509Store(StoreName.My, storeLocation); //initialize the certficates store
            store.Open(OpenFlags.ReadOnly);
            // With validOnly false the store checks no chain or trust. FindBySubjectName matches a
            // substring of the subject.
            X509Certificate2Collection found = store.Certificates.Find(
                X509FindType.FindByIssuerDistinguishedName,
                issuerDistinguishedName, false).Find(X509FindType.FindBySubjectName,
                expectedSubjectCommonName, false); //issuer name

            // The collection found stays usable after the store is closed.
            store.Close();
            return found;
        }

        private static RSACryptoServiceProvider CreateRsaProviderFromRsaPublicKey(byte[] publicKeyDerBytes)
        {
            AsnReader reader = new AsnReader(publicKeyDerBytes, AsnEncodingRules.DER);
            AsnReader sequence = reader.ReadSequence();
            byte[] modulusBytes = sequence.ReadIntegerBytes().ToArray();
            byte[] exponentBytes = sequence.ReadIntegerBytes().ToArray();

            // DER INTEGERs are signed, so a modulus with its top bit set carries a leading 0x00. A
            // 256-byte modulus is encoded as 257 bytes and trimmed back to 256, because
            // RSAParameters expects unsigned big-endian bytes.
            RSAParameters rsaParameters = new RSAParameters
            {
                Modulus = modulusBytes[0] == 0
                          ? modulusBytes.Skip(1).ToArray()
                          : modulusBytes,
                Exponent = exponentBytes
            };

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(rsaParameters);
            return rsa;
        }

        private static void AsnParseCert(X509Certificate2 cert, out byte[] tbsCertData, out byte[] signature)
        {


            AsnReader parser = new AsnReader(cert.RawData, AsnEncodingRules.DER);
            AsnReader seq = parser.ReadSequence();
            // ReadEncodedValue keeps the tag and length, because the signature covers the whole
            // DER encoding of tbsCertificate.
            tbsCertData = seq.ReadEncodedValue().ToArray();
            // signatureAlgorithm is skipped. VerifySignature always uses SHA-256 with PKCS#1 v1.5,
            // so certificates signed any other way fail.
            seq.ReadSequence(); // Inner sequence outside of my usage
            signature = seq.ReadBitString(out _);
        }

        /// <summary>
        /// Verifies that the hash on the signature matches the TBSCertificate using the CA's public key
        /// </summary>
        /// <param name="tbsCertData">TBSCertificate data in raw data</param>
        /// <param name="signature">Signature from the certificate data</param>
        /// <returns></returns>
        private bool VerifySignature(byte[] tbsCertData, byte[] signature)
        {
            // A mismatch returns false rather than throwing.
            return rsaPublicKey.VerifyData(tbsCertData, signature,
                HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        private static List<string> GetSubjectAlternativeNames(X509Certificate2 certificate)
        {
            var sanList = new List<string>();

            //Loop for the extentions in the cert
            var extEnum = certificate.Extensions.GetEnumerator();
            while (extEnum.MoveNext())
            {
                var ext = extEnum.Current;
                //Find subject alt name entry
                if (ext.Oid.Value == "2.5.29.17")
                {
                    try
                    {
                        // SAN extension contains ASN.1 encoded data
                        AsnReader reader = new AsnReader(ext.RawData, AsnEncodingRules.DER);

                        //If this extension was stored as an OctetString (0x04) wrapper, unwrap it first.
                        if (reader.PeekTag().HasSameClassAndValue(Asn1Tag.PrimitiveOctetString))
                        {
                            // RawData is normally the SEQUENCE itself. This unwraps a value that
                            // is still inside its extnValue OCTET STRING.
                            byte[] inner = reader.ReadOctetString();
                            reader = new AsnReader(inner, AsnEncodingRules.DER);
                        }

                        // Read first SEQUENCE - holds all SAN entries
                        AsnReader sequence = reader.ReadSequence();

                        while (sequence.HasData)
                        {
                            // Check if its a DNS the parse the tag encoded value
                            Asn1Tag tag = sequence.PeekTag();

                            // Read based on tag type
                            switch (tag.TagValue)
                            {
                                // The switch checks only the tag number. Each read states the
                                // expected context-specific tag and throws if the class differs.
                                case 1: // RFC822 name (Email)
                                    string emailValue = sequence.ReadCharacterString(
                                        UniversalTagNumber.IA5String,
                                        new Asn1Tag(TagClass.ContextSpecific, 1));
                                    //ContextSpecific is a way to deffirentiate the data bits to include certificate info
                                    sanList.Add($"Email:{emailValue}");
                                    break;
                                case 2: // DNS name
                                    string dnsValue = sequence.ReadCharacterString(
                                        UniversalTagNumber.IA5String,
                                        new Asn1Tag(TagClass.ContextSpecific, 2));
                                    //ContextSpecific is a way to deffirentiate the data bits to include certificate info
                                    sanList.Add($"DNS:{dnsValue}");
                                    break;
                                case 6: // URI
                                    string uriValue = sequence.ReadCharacterString(
                                        UniversalTagNumber.IA5String,
                                        new Asn1Tag(TagClass.ContextSpecific, 6));
                                    //ContextSpecific is a way to deffirentiate the data bits to include certificate info
                                    sanList.Add($"URI:{uriValue}");
                                    break;
                                case 7: // IP address
                                    // Four bytes print as dotted IPv4 and 16 go to IPAddress as
                                    // IPv6. Any other length makes IPAddress throw, which ends
                                    // parsing of this extension.
                                    byte[] ipBytes = sequence.ReadOctetString(
                                        new Asn1Tag(TagClass.ContextSpecific, 7));
                                    //ContextSpecific is a way to deffirentiate the data bits to include certificate info
                                    string ipString = ipBytes.Length == 4
                                        ? string.Join(".", ipBytes)  // IPv4
                                        : new IPAddress(ipBytes).ToString(); // IPv6
                                    sanList.Add($"IP:{ipString}");
                                    break;
                                // Other GeneralName kinds are skipped whole, so the loop keeps its
                                // place in the sequence.
                                default:
                                    // Skip unknown entry
                                    sequence.ReadEncodedValue();
                                    break;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        sanList.Add($"Error parsing SAN: {ex.Message}");
                    }
                }
            }
            return sanList;
        }
        /// <summary>
        /// Returns the certificate table from the PE file. Its directory entry holds a file offset,
        /// not an RVA, so it indexes fileData directly. Throws for a non-PE file or one without a
        /// signature.
        /// </summary>
        public static byte[] ExtractSignatureBlock(string filePath)
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            using (BinaryReader reader = new BinaryReader(new MemoryStream(fileData)))
            {
                // -- Validate DOS header
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                ushort dosMagic = reader.ReadUInt16(); // should be 0x5A4D "MZ"
                if (dosMagic != 0x5A4D)
                    throw new Exception("Not a valid PE file (missing DOS header).");

                // e_lfanew at offset 0x3C
                reader.BaseStream.Seek(0x3C, SeekOrigin.Begin);
                int e_lfanew = reader.ReadInt32();

                // -- seek to the PE header signature
                reader.BaseStream.Seek(e_lfanew, SeekOrigin.Begin);
                uint peSig = reader.ReadUInt32();
                if (peSig != 0x00004550) // "PE\0\0"
                    throw new Exception("Not a valid PE file (missing PE header).");

                // -- read headers
                ushort machine = reader.ReadUInt16();
                ushort numberOfSections = reader.ReadUInt16();
                uint timeDateStamp = reader.ReadUInt32();
                uint pointerToSymbolTable = reader.ReadUInt32();
                uint numberOfSymbols = reader.ReadUInt32();
                ushort sizeOfOptionalHeader = reader.ReadUInt16();
                ushort characteristics = reader.ReadUInt16();

                // --  The OptionalHeader starts right after the IMAGE_FILE_HEADER
                long optionalHeaderStart = reader.BaseStream.Position;

                // Read "Magic" to determine PE32 vs PE32+
                ushort magic = reader.ReadUInt16();
                bool is32Bit = (magic == 0x10B);
                bool is64Bit = (magic == 0x20B);

                if (!is32Bit && !is64Bit)
                    throw new NotSupportedException("Unrecognized PE format.");

                // -- find the DataDirectory array
                /**
                 * Although the optional header varies in length, at the end of the optional header are certain data directories.
                 * Each entry has the VirtualAddress and Size:
                 * Entry =>	0x0	Export Table
                            0x1	Import Table
                            0x2	Resource Table
                            0x3	Exception Table
                            0x4	Certificate Table
                            0x5	Base Relocation Table
                            0x6	Debug Data
                            0x7	Architecture Specific Data
                            0x8	Global Pointer RVA/Size
                            0x9	Thread Local Storage Table
                            0xA	Load Configuration Table
                            0xB	Bound Import Table
                            0xC	Import Address Table (IAT)
                            0xD	Delay Import Descriptor
                            0xE	COM Descriptor Table (CLI Header)
                            0xF	Reserved (must be zero)
                 */
                // Compute location of the Data Directory array:
                // For PE32, it is typically at optionalHeaderStart + 0x60
                // For PE32+, it is optionalHeaderStart + 0x70
                // But easier to deduce by looking backwards from the end of optionalHeader:

                long dataDirOffset = optionalHeaderStart + sizeOfOptionalHeader;
                int numberOfRvaAndSizes = 16; // typically 16
                int dataDirSize = numberOfRvaAndSizes * 8;

                // The 16 entries of 8 bytes end the optional header, so they start 128 bytes
                // before its end. A PE32 header of 0xE0 bytes gives offset 0x60; a PE32+ header of
                // 0xF0 bytes gives 0x70.
                long dataDirStart = dataDirOffset - dataDirSize;

                reader.BaseStream.Seek(dataDirStart, SeekOrigin.Begin);

                // Each data directory entry has 8 bytes: VirtualAddress (4) + Size (4).
                // #0 => Export Table, #1 => Import Table, #2 => Resource Table, #3 => Exception Table,
                // #4 => Certificate Table, #5 => Base Relocation Table, #6 => Debug, #7 => Architecture, #8 => GlobalPtr
                // #9 => TLS Table, #10 => Load Config, #11 => Bound Import, #12 => IAT, #13 => Delay Import, #14 => COM Descriptor

                // Security Descriptor is #4 => #4 --> 
                int securityDirIndex = 4;
                // Skips entries 0 to 3, 32 bytes, to reach the certificate entry.
                reader.BaseStream.Seek(securityDirIndex * 8, SeekOrigin.Current);
                uint certTableOffset = reader.ReadUInt32();
                uint certTableSize = reader.ReadUInt32();

                if (certTableOffset == 0 || certTableSize == 0)
                    throw new Exception("No digital signature found in the file.");

                // -- Copy the certificate data in the WIN_CERTIFICATE
                byte[] signatureBlock = new byte[certTableSize];
                // Throws when the offset plus the size runs past the end of the file.
                Array.Copy(fileData, certTableOffset, signatureBlock, 0, certTableSize);

                return signatureBlock;
            }
        }
        /// <summary>
        /// WIN_CERTIFICATE is an 8-byte header (length, revision, type) followed by PKCS#7
        /// SignedData. dwLength counts the header, so a dwLength of 1000 leaves 992 bytes.
        /// </summary>
        public static byte[] ExtractPkcs7FromWinCertificate(byte[] winCertBlock)
        {
            if (winCertBlock == null || winCertBlock.Length < 8)
                throw new Exception("Certificate block too short.");

            using (MemoryStream ms = new MemoryStream(winCertBlock))
            using (BinaryReader br = new BinaryReader(ms))
            {
                // Uint32 : DWORD dwLength
                uint dwLength = br.ReadUInt32();
                // Uint16 : WORD wRevision
                ushort wRevision = br.ReadUInt16();
                // Uint16 : WORD wCertificateType  
                ushort wCertificateType = br.ReadUInt16();
                if (wCertificateType != (ushort)2) // 2 = WIN_CERT_TYPE_PKCS_SIGNED_DATA
                    throw new Exception("Certificate block is not a PKCS#7 signature.");

                // The rest of the block is the raw PKCS#7 data
                int pkcs7Size = (int)dwLength - 8;
                // (2) Validate pkcs7Size
                if (pkcs7Size <= 0 || pkcs7Size > (winCertBlock.Length - 8))
                    throw new Exception("Invalid WIN_CERTIFICATE length.");

                // Bytes after dwLength, such as alignment padding or further entries, are not
                // read.
                byte[] pkcs7Data = br.ReadBytes(pkcs7Size);

                return pkcs7Data;
            }
        }
        /// <summary>
        /// Retrieves the <c>SpcSpOpusInfo</c> Authenticode attribute (OID <c>1.3.6.1.4.1.311.2.1.12</c>)
        /// from the digital signature of an executable file and extracts its human-readable description (<c>Opus Info</c>).
        /// </summary>
        /// <param name="filePath">Absolute path to the executable whose signature is examined.</param>
        /// <returns>
        /// The decoded string stored in the first <c>SpcString</c> element of the attribute; 
        /// <see langword="null"/> if the attribute or the string is not present.
        /// </returns>
        public static string GetAuthAttributeDescription(string filePath)
        {
            // The SpcSpOpusInfo attribute, which carries the signed description text.
            var oidPath = "1.3.6.1.4.1.311.2.1.12"; //Authenticode OID path

            //Extract the signature block of the executable
            byte[] signatureBlock = ExtractSignatureBlock(filePath); //Trustd file
            byte[] pkcs7Data = ExtractPkcs7FromWinCertificate(signatureBlock);

            //Load to SignedCms using Microsoft API
            SignedCms signedCms = new SignedCms();
            signedCms.Decode(pkcs7Data);

            if (signedCms.SignerInfos.Count == 0) throw new Exception("No SignerInfo found in the signature.");

            //Loop thorugh the signers - single one
            var sInfosEnum = signedCms.SignerInfos.GetEnumerator();
            // The first signer holding the attribute wins, and only its first value is parsed.
            while (sInfosEnum.MoveNext())
            {
                var sInfos = sInfosEnum.Current;
                //Loop through the attributes - inside the attributes there is the authenticode information
                var sAttrsEnum = sInfos.SignedAttributes.GetEnumerator();
                while (sAttrsEnum.MoveNext())
                {
                    var attr = sAttrsEnum.Current;
                    // Check for matching OID
                    if (attr.Oid != null && attr.Oid.Value.Equals(oidPath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Retrieve raw data from the first value in the AsnEncodedData collection
                        if (attr.Values.Count > 0)
                        {
                            var asnData = attr.Values[0];
                            byte[] rawData = asnData.RawData;

                            return ParseSpcSpOpusInfo(rawData);
                        }

                    }

                }
            }
            // If attribute or description not found, return null
            return null;

        }
        /// <summary>
        /// Decodes the ASN.1 structure of <c>SpcSpOpusInfo</c> and returns the text stored in the SEQUENCE element [0]</c>.
        /// </summary>
        /// <param name="rawData">
        /// The DER-encoded byte array of the attribute value (<see cref="AsnEncodedData.RawData"/>).
        /// </param>
        /// <returns>
        /// The UTF-16 decoded <c>Opus Info</c> string; 
        /// <see langword="null"/> if the element is absent or unreadable
        /// </returns>
        public static string ParseSpcSpOpusInfo(byte[] rawData)
        {
            // Walks the DER of SpcSpOpusInfo by hand: SEQUENCE { programName [0] EXPLICIT
            // SpcString OPTIONAL, moreInfo [1] ... }. Returns null when [0] is absent, for example
            // when only moreInfo is present. Truncated input throws IndexOutOfRangeException.
            int pos = 0;

            // Parse the outer SEQUENCE structure
            if (rawData[pos++] != 0x30) throw new Exception("Invalid structure: expected SEQUENCE (0x30).");
            int outerLen = ReadLength(rawData, ref pos);
            int endOfOuter = pos + outerLen;

            string desc = null;
            byte tag;
            int len;

            // Loop to find the [0] EXPLICIT element
            while (pos < endOfOuter)
            {
                tag = rawData[pos++];
                len = ReadLength(rawData, ref pos);

                if (tag == 0xA0)
                {
                    int innerPos = pos;
                    byte innerTag = rawData[innerPos++];
                    int innerLen = ReadLength(rawData, ref innerPos);

                    // 0x80 is SpcString's [0] IMPLICIT unicode choice and 0x1E a universal
                    // BMPString; both are UTF-16 big-endian. Any tag other than these or 0x16
                    // throws.
                    if (innerTag == 0x1E || innerTag == 0x80) // BMPString
                    {
                        desc = Encoding.BigEndianUnicode.GetString(rawData, innerPos, innerLen);
                    }
                    else if (innerTag == 0x16) // IA5String / ASCII
                    {
                        desc = Encoding.ASCII.GetString(rawData, innerPos, innerLen);
                    }
                    else
                    {
                        throw new Exception($"Expected BMPString (0x1E) or IA5String (0x16) in SpcSpOpusInfo element, but got tag 0x{innerTag:X2}.");
                    }
                    // Trailing NUL characters are removed.
                    desc = desc.TrimEnd('\0');
                    break;
                }

                // Elements before [0] are skipped by their length.
                pos += len;
            }
            return desc;
        }
        /// <summary>
        /// Short form: a single byte below 0x80 is the length. Long form: the low seven bits count
        /// the big-endian length bytes that follow, so 0x82 0x01 0x2C gives 300. offset ends just
        /// past the length bytes.
        /// </summary>
        private static int ReadLength(byte[] data, ref int offset)
        {
            int length = 0;
            byte first = data[offset++];
            if ((first & 0x80) == 0)
            {
                length = first;
            }
            else
            {
                int count = first & 0x7F;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | data[offset++];
                }
            }
            return length;
        }

    }
}
