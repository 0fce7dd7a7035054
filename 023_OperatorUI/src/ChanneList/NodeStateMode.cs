namespace OperatorUI.ChanneList {
	/// <summary>
	/// Что TreeUpdateHelper делает с раскрытием узлов после перестройки дерева
	/// </summary>
	public enum NodeStateMode {
		/// <summary>раскрыть все узлы</summary>
		ExpandAll,
		/// <summary>вернуть сохраненное состояние узлов</summary>
		Restore
	}
}
