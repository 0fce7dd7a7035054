/*
 * Score-table row with every property written as an XML attribute; ToString gives "x, 120" for
 * Name x and Score 120.
 */
using System;
using System.Xml.Serialization;

namespace OperatorUI
{
	[Serializable]
	public class LinesUser
	{
		[XmlAttribute]
		public string Name { get; set; }
		
		[XmlAttribute]
		public int Score { get; set; }

		[XmlAttribute]
		public int Time { get; set; }

		public override string ToString()
		{
			return string.Format("{0}, {1}", Name, Score);
		}
	}
}
