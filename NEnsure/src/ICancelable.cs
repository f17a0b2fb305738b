namespace NEnsure {
	/// <summary>
	/// Event arguments whose listeners can stop what is about to run.
	/// </summary>
	public interface ICancelable {
		bool Cancel { get; set; }
	}
}
