// Stand-in for the DICOM toolkit: the encodings the program's conversions ask for. Compressed
// files (JPEG, JPEG 2000, MPEG video) become encapsulated pixel data items as they are; native
// pixel data is re-encoded by GDCM (gdcm.ImageChangeTransferSyntax).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    public partial class DCXOBJ
    {
        static readonly string[] TransferSyntaxUIDs =
        {
            "", "1.2.840.10008.1.2", "1.2.840.10008.1.2.1", "1.2.840.10008.1.2.2", "1.2.840.10008.1.2.4.70", "1.2.840.10008.1.2.4.57",
            "1.2.840.10008.1.2.4.50", "1.2.840.10008.1.2.5", "1.2.840.10008.1.2.4.90", "1.2.840.10008.1.2.4.91", "1.2.840.10008.1.2.4.92",
            "1.2.840.10008.1.2.4.93", "1.2.840.10008.1.2.4.100", "1.2.840.10008.1.2.4.101", "1.2.840.10008.1.2.4.102", "1.2.840.10008.1.2.4.103",
            "1.2.840.10008.1.2.4.104", "1.2.840.10008.1.2.4.105", "1.2.840.10008.1.2.4.106", "1.2.840.10008.1.2.4.107", "1.2.840.10008.1.2.4.108",
        };

        internal static string TransferSyntaxUIDOf(TRANSFER_SYNTAX ts)
        {
            return TransferSyntaxUIDs[(int)ts];
        }

        /// <summary>
        /// Makes the pixel data of this object the bytes of the files, one item each, and sets the
        /// transfer syntax that their encoding is.
        /// </summary>
        public void SetEncapsulatedFrames(string[] paths, TRANSFER_SYNTAX ts)
        {
            DCXELM pixels = new DCXELM();
            pixels.Init(0x7FE00010);
            pixels.Set(0x7FE00010, "OB");
            pixels.fragments = new List<byte[]>();
            foreach (string path in paths)
            {
                byte[] bytes = File.ReadAllBytes(path);
                if (bytes.Length % 2 == 1)
                    Array.Resize(ref bytes, bytes.Length + 1);
                pixels.fragments.Add(bytes);
            }
            elements[0x7FE00010] = pixels;
            SetTransferSyntax(TransferSyntaxUIDOf(ts));
        }

        /// <summary>Re-encodes the native pixel data of this object into the transfer syntax, through GDCM.</summary>
        public void ChangeTransferSyntax(TRANSFER_SYNTAX ts)
        {
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                saveFile(input);
                using (gdcm.ImageReader reader = new gdcm.ImageReader())
                using (gdcm.ImageChangeTransferSyntax change = new gdcm.ImageChangeTransferSyntax())
                using (gdcm.ImageWriter writer = new gdcm.ImageWriter())
                {
                    reader.SetFileName(DCXOBJ.NativePath(input));
                    if (!reader.Read())
                        throw new COMException("The pixel data cannot be read for encoding");
                    change.SetTransferSyntax(new gdcm.TransferSyntax(gdcm.TransferSyntax.GetTSType(TransferSyntaxUIDOf(ts))));
                    change.SetInput(reader.GetImage());
                    if (!change.Change())
                        throw new COMException("The pixel data cannot be encoded as " + ts);
                    gdcm.Image encoded = change.GetOutput();
                    // GDCM's lossy JPEG codes three samples as YCbCr and keeps RGB: PS3.5 8.2.1 names that YBR_FULL_422.
                    if ((TransferSyntaxUIDOf(ts) == "1.2.840.10008.1.2.4.50" || TransferSyntaxUIDOf(ts) == "1.2.840.10008.1.2.4.51")
                        && encoded.GetPhotometricInterpretation().GetType() == gdcm.PhotometricInterpretation.PIType.RGB)
                        encoded.SetPhotometricInterpretation(new gdcm.PhotometricInterpretation(gdcm.PhotometricInterpretation.PIType.YBR_FULL_422));
                    writer.SetFile(reader.GetFile());
                    writer.SetImage(encoded);
                    writer.SetFileName(DCXOBJ.NativePath(output));
                    if (!writer.Write())
                        throw new COMException("The encoded image cannot be written");
                }
                openFile(output);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        void SetTransferSyntax(string uid)
        {
            if (meta == null)
                meta = new DCXOBJ();
            Put(meta, 0x00020010, uid);
        }
    }
}
