namespace NEnsure.Builders {
	/// <summary>
	/// Gives the error text to show for a rule, in place of the rule's own format.
	/// </summary>
	public interface IErrorProvider {
		string GetError(IBusinessRule rule);
	}
}
