namespace ColorLines
{
	/// <summary>
	/// Field cell info
	/// </summary>
	public class FieldCell
	{
		/// <summary>
		/// 0 - no ball in cell, 1..COLORS - ball color
		/// </summary>
		private     int     m_ColorIndex;

		/// <summary>
		/// for tracing
		/// </summary>
		private     int     m_TraceStep;

		/// <summary>
		/// marked for removal
		/// </summary>
		private     bool    m_NeedRemove;

		/// <summary>
		/// Animation offset
		/// </summary>
		private     int     m_OffsetX;

		/// <summary>
		/// Animation offset
		/// </summary>
		private     int     m_OffsetY;

		/// <summary>
		/// No ball in cell
		/// </summary>
		public bool IsEmpty
		{
			get { return m_ColorIndex == 0; }
		}

		/// <summary>
		/// Zero means empty; any value from 1 up is a ball colour.
		/// </summary>
		public int ColorIndex
		{
			get { return m_ColorIndex; }
			set { m_ColorIndex = value; }
		}

		/// <summary>
		/// Zero means not yet reached by the path search; the start cell is 1 and each ring outward
		/// adds one.
		/// </summary>
		public int TraceStep
		{
			get { return m_TraceStep; }
			set { m_TraceStep = value; }
		}

		public bool NeedRemove
		{
			get { return m_NeedRemove; }
			set { m_NeedRemove = value; }

		}

		/// <summary>
		/// Pixel offset for the slide animation, set as the unit step times 16 on intermediate path
		/// cells.
		/// </summary>
		public int OffsetX
		{
			get { return m_OffsetX; }
			set { m_OffsetX = value; }
		}

		public int OffsetY
		{
			get { return m_OffsetY; }
			set { m_OffsetY = value; }
		}
	}
}
