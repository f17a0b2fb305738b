using System;

namespace NEnsure
{
    /// <summary>
    /// Wraps a caller-supplied check; the rule is broken whenever the handler returns true for a
    /// value.
    /// </summary>
    public class UniqueRule : IBusinessRule
    {
        private readonly UniquenessBrokenByHandler _handler;

        public string ErrorFormat
        {
            get
            {
                return "{key} is in use.";
            }
        }

        public UniqueRule(UniquenessBrokenByHandler handler)
        {
            // Rejecting null here means IsBrokenBy never needs its own null check.
            if (null == handler)
            {
                throw new ArgumentNullException("handler");
            }

            this._handler = handler;
        }

        public bool IsBrokenBy(object value)
        {
            return this._handler.Invoke(value);
            
        }
    }
}
