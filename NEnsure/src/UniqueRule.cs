/*
 * Wraps a caller-supplied string predicate as a business rule and passes the base class the
 * message template "{key} is in use."; a null predicate is rejected at construction.
 */
using System;

namespace NEnsure
{
    public class UniqueRule : BaseBusinessRule<string>, IBusinessRule<string>
    {
        private readonly Predicate<string> _handler;

        public override string RuleKey
        {
            get
            {
                return "Unique Rule";
            }
        }

        public UniqueRule(Predicate<string> handler) : base("{key} is in use.")
        {
            if (null == handler)
            {
                throw new ArgumentNullException("handler");
            }

            this._handler = handler;
        }

        /// <summary>
        /// Returns the handler's answer unchanged, so true means the value breaks the rule.
        /// </summary>
        public bool IsBrokenBy(string value)
        {
            return this._handler.Invoke(value);
            
        }
    }
}
