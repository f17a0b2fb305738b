namespace NEnsure {
	/// <summary>
	/// A rule that checks values of one type; typed rule containers hold only these.
	/// </summary>
	public interface IBusinessRule<T> : IBusinessRule {
		bool IsBrokenBy(T value);
	}
}
