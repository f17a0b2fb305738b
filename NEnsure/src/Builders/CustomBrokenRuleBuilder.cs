namespace NEnsure.Builders {
	/// <summary>
	/// Builds the message from the text that the error provider gives for the rule.
	/// </summary>
	public class CustomBrokenRuleBuilder : IBrokenRuleBuilder {
		private readonly IErrorProvider _errorProvider;

		public CustomBrokenRuleBuilder(IErrorProvider errorProvider) {
			_errorProvider = errorProvider;
		}

		public BrokenRule Build(IBusinessRule rule, string propertyName, object propertyValue) {
			return new BrokenRule(propertyName, propertyValue, rule, _errorProvider.GetError(rule));
		}
	}
}
