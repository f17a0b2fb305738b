/*
 * Contract for building a BrokenRule from a failed rule and its property.
 */
namespace NEnsure {
	public interface IBrokenRuleBuilder {
		BrokenRule Build(IBusinessRule rule, string propertyName, object propertyValue);
	}
}
