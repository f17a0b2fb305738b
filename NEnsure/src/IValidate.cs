/*
 * Contract the validators rely on: a shared broken-rule list, a property-name check and a validity
 * flag.
 */
namespace NEnsure
{
  public interface IValidate
  {
    BrokenRuleList BrokenRules { get; }
    bool Contains(string propertyName);
    bool IsValid { get; }
  }
}
