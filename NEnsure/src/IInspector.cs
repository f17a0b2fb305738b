namespace NEnsure {
	/// <summary>
	/// A caller's own check for Rule.IsBrokenIf: Inspect returns true when the value breaks it.
	/// </summary>
	public interface IInspector<T> {
		string ErrorFormat { get; }

		bool Inspect(T value);
	}
}
