// Stand-in for the built-in external acquisition programs (EXAP) that the images page starts
// through EXAPAcquisition: EXAPStandIn INPUT_FOLDER OUTPUT_FOLDER. It reads the patient's name and
// ID from INPUT_FOLDER/PatientData.xml when there is one, writes one generated picture with them as
// a JPEG, named after the program's file and the time, into OUTPUT_FOLDER and exits.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;

static class EXAPStandIn
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: EXAPStandIn INPUT_FOLDER OUTPUT_FOLDER");
            return 1;
        }
        string name = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location), patient = "";
        string data = Path.Combine(args[0], "PatientData.xml");
        if (File.Exists(data))
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(data);
            foreach (string tag in new[] { "Patient_Name", "Patient_ID" })
                foreach (XmlNode node in doc.GetElementsByTagName(tag))
                    patient += node.InnerText + " ";
        }
        Directory.CreateDirectory(args[1]);
        using (Bitmap picture = new Bitmap(640, 480))
        {
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font(FontFamily.GenericSansSerif, 20))
            {
                g.Clear(Color.FromArgb(20, 70, 40));
                g.FillRectangle(Brushes.LightGreen, 120, 140, 400, 200);
                g.DrawString(name + "\n" + patient + "\n" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), font, Brushes.White, 20, 20);
            }
            picture.Save(Path.Combine(args[1], name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg"), ImageFormat.Jpeg);
        }
        return 0;
    }
}
