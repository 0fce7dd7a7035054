/*
 * Holds one recognized text fragment with its confidence, begin and end positions and channel, and
 * saves or loads arrays of these as XML through XmlSerializer. Save and Load share one format, an
 * array of AsrResult items built from the public read-write properties, and both log any failure
 * before rethrowing it.
 */
using System;
using System.Xml.Serialization;
using RALMEFEN.Utils;

namespace OperatorUI
{
	[Serializable]
	public struct AsrResult
	{
		private string text;
		
		private float confidence_level;
		
		private int positionBegin;
		
		private int positionEnd;
		
		private int channel;
		
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		
		public float Confidence_level
		{
			get
			{
				return confidence_level;
			}
			set
			{
				confidence_level = value;
			}
		}
		
		public int PositionBegin
		{
			get
			{
				return positionBegin;
			}
			set
			{
				positionBegin = value;
			}
		}
		
		public int PositionEnd
		{
			get
			{
				return positionEnd;
			}
			set
			{
				positionEnd = value;
			}
		}
		
		public int Channel
		{
			get
			{
				return channel;
			}
			set
			{
				channel = value;
			}
		}
		
		/// <summary>
		/// Sets all five fields; the struct also keeps its implicit parameterless constructor,
		/// which XmlSerializer uses to rebuild items.
		/// </summary>
		public AsrResult(string text, float confidence_level, int positionBegin, int positionEnd, int channel)
		{
			this.text = text;
			this.confidence_level = confidence_level;
			this.positionBegin = positionBegin;
			this.positionEnd = positionEnd;
			this.channel = channel;
		}
		
		public override string ToString()
		{
			return string.Format("{0} {1} ({2}{3})  [{4}]", text, confidence_level,
				positionBegin, positionEnd, channel);
		}
		
		/// <summary>
		/// A null array returns at once without creating or touching the file; otherwise the file
		/// is overwritten, and any I/O or serialization error is logged and rethrown.
		/// </summary>
		public static void Save(string filename, AsrResult[] modes)
		{
			if (modes == null)
			{
				return;
			}
			try
			{
				using (System.IO.TextWriter writer = new System.IO.StreamWriter(filename))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(AsrResult[]));
					serializer.Serialize(writer, modes);
				}
			}
			catch (Exception e)
			{
				Log.Debug("Can't save AsrResult file: {0}", e.Message);
				throw;
			}
		}
		
		/// <summary>
		/// Returns null, not an empty array, when the file does not exist.
		/// </summary>
		public static AsrResult[] Load(string filename)
		{
			AsrResult[] _resArray = null;
			try
			{
				if (System.IO.File.Exists(filename))
				{
					// Opened read-only with ReadWrite sharing, so a file another process still has
					// open for writing can be read.
					using (System.IO.FileStream stream = new System.IO.FileStream(filename,
																				   System.IO.FileMode.Open,
																				   System.IO.FileAccess.Read,
																				   System.IO.FileShare.ReadWrite))
					{
						System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
						// Clearing the resolver stops external resources from being fetched while
						// parsing.
						reader.XmlResolver = null;
						XmlSerializer serializer = new XmlSerializer(typeof(AsrResult[]));
						_resArray = serializer.Deserialize(reader) as AsrResult[];
					}
				}
			}
			catch (Exception e)
			{
				Log.Debug("Can't load AsrResult file: {0}", e.Message);
				throw;
			}
			return _resArray;
		}
		
		private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
	}
}
