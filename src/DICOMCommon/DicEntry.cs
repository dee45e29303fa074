/*
 * Parses one tab-separated or space-separated dictionary line into tag, VR and name; the first
 * three fields are used.
 */
namespace DICOMCommon
{
	public class DicEntry
	{
		public string Tag;
		public string VR;
		public string Name;
		public DicEntry(string FromLine)
		{
			// Blank lines, lines starting with '#', and lines with fewer than three fields keep
			// this marker, with Tag and VR left null.
			Name = "NotEntry";
			if (FromLine == null || FromLine.Trim().Length == 0 || FromLine.Trim()[0] == '#')
			{

			}
			else
			{
				var temp = FromLine.Split(new[] { "\t" }, System.StringSplitOptions.RemoveEmptyEntries);
				if (temp.Length == 1)
				{
						temp = FromLine.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
				}
				if(temp.Length < 3)
				{
					return;
				}
				Tag = temp[0].Trim();
				VR = temp[1].Trim();
				Name = temp[2].Trim();
			}
		}
	}
}
