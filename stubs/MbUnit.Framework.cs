// Stand-in for MbUnit.Framework, which no registry serves: only the attributes and asserts that the
// tests use, each handing its work on to NUnit.
using System;
using System.Reflection;
using NUnit.Framework;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;
using NUnit.Framework.Internal.Commands;

namespace MbUnit.Framework {
	public class TestFixtureAttribute : NUnit.Framework.TestFixtureAttribute {}

	public class TestAttribute : NUnit.Framework.TestAttribute {}

	public class SetUpAttribute : NUnit.Framework.SetUpAttribute {}

	/// <summary>
	/// A marker: each Row on the method is a test case of its own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RowTestAttribute : Attribute {}

	/// <summary>
	/// RowTest does nothing in this stub, because each Row is an NUnit test case that runs without
	/// it; MbUnit runs rows only on a method marked RowTest.
	/// </summary>
	public class RowAttribute : TestCaseAttribute {
		public RowAttribute(params object[] values) : base(values) {}
	}

	/// <summary>
	/// The test passes only when it throws exactly the given type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ExpectedExceptionAttribute : NUnitAttribute, IWrapTestMethod {
		private readonly Type _exceptionType;

		public ExpectedExceptionAttribute(Type exceptionType) {
			_exceptionType = exceptionType;
		}

		public TestCommand Wrap(TestCommand command) {
			return new ExpectedExceptionCommand(command, _exceptionType);
		}

		private class ExpectedExceptionCommand : DelegatingTestCommand {
			private readonly Type _exceptionType;

			public ExpectedExceptionCommand(TestCommand innerCommand, Type exceptionType) : base(innerCommand) {
				_exceptionType = exceptionType;
			}

			public override TestResult Execute(TestExecutionContext context) {
				Exception thrown = null;
				try {
					innerCommand.Execute(context);
				} catch (Exception e) {
					thrown = e;
					while ((thrown is NUnitException || thrown is TargetInvocationException) && thrown.InnerException != null) {
						thrown = thrown.InnerException;
					}
				}
				if (thrown != null && thrown.GetType() == _exceptionType) {
					context.CurrentResult.SetResult(ResultState.Success);
				} else {
					string got = (thrown == null) ? "no exception" : thrown.GetType().Name + ": " + thrown.Message;
					context.CurrentResult.SetResult(ResultState.Failure, "Expected " + _exceptionType.Name + " but got " + got);
				}
				return context.CurrentResult;
			}
		}
	}

	public class ExpectedArgumentExceptionAttribute : ExpectedExceptionAttribute {
		public ExpectedArgumentExceptionAttribute() : base(typeof(ArgumentException)) {}
	}

	public class ExpectedArgumentNullExceptionAttribute : ExpectedExceptionAttribute {
		public ExpectedArgumentNullExceptionAttribute() : base(typeof(ArgumentNullException)) {}
	}

	public static class Assert {
		public static void IsTrue(bool condition) {
			NUnit.Framework.Assert.IsTrue(condition);
		}

		public static void IsFalse(bool condition) {
			NUnit.Framework.Assert.IsFalse(condition);
		}

		public static void AreEqual(object expected, object actual) {
			NUnit.Framework.Assert.AreEqual(expected, actual);
		}

		public static void AreNotEqual(object expected, object actual) {
			NUnit.Framework.Assert.AreNotEqual(expected, actual);
		}

		public static void IsNotNull(object value) {
			NUnit.Framework.Assert.IsNotNull(value);
		}
	}
}
