/*
 * Broken unless some ASCII letter appears anywhere, so null and empty values fail.
 */
namespace NEnsure.Rules {
	public class ContainsAlphaRule : RegexRule {
		public override string RuleKey {
			get { return "Contains-Alpha Rule"; }
		}

		public ContainsAlphaRule() : base(@"[a-zA-Z]", "Property {key} must contain at least 1 letter [a-ZA-Z]. You entered: {value}") {}
	}
}
