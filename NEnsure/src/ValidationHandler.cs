/*
 * Generic event delegate, constrained to EventArgs, used for the rule-run events.
 */
using System;

namespace NEnsure {
	public delegate void ValidationHandler<T>(object sender, T e) where T : EventArgs;
}
