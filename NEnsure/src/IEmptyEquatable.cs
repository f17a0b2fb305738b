namespace NEnsure {
	/// <summary>
	/// A value that tells RequiredRule itself whether it is empty.
	/// </summary>
	public interface IEmptyEquatable {
		bool AmIEmpty();
	}
}
