namespace OperatorUI.ChanneList {
	/// <summary>
	/// What TreeUpdateHelper does with the nodes' expansion after the tree is rebuilt
	/// </summary>
	public enum NodeStateMode {
		/// <summary>expand all nodes</summary>
		ExpandAll,
		/// <summary>restore the saved state of the nodes</summary>
		Restore
	}
}
