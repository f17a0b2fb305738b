/*
 * Exercises the validator API end to end. Ensure binds a property name and value to a container,
 * and Satisfies attaches rules to it. EnsureAll evaluates every container, and BrokenRules gathers
 * the failures for lookup by property. The request in the first test is filled so that each of its
 * five properties breaks exactly one rule. The two nested inspectors supply custom rules through
 * IsBrokenIf, each matching one fixed value.
 */
namespace NEnsure.UnitTests {
    using MbUnit.Framework;
    using NEnsure.Validators;
    
    
    [TestFixture]
    public class UsabilityTests {
        
        [Test]
        public void Test() {
            RegisterRequest request = new RegisterRequest();
            request.Username = "Invalid Username";
            // A single space is expected to count as missing for IsRequired.
            request.Password = " ";
            request.Email = "valid@email.com";
            request.ConfirmEmail = "not@same.com";
            request.AgreeToTOS = false;
            
            // Rules are only registered by the Ensure calls. Nothing is evaluated until EnsureAll
            // runs.
            IValidator validator = new ManualValidator();
            
            validator.Ensure("Username", request.Username).Satisfies(
                Rule.IsRequired,
                Rule.IsUsername,
                Rule.IsBrokenIf<string>(UsernameInspector.UsernameIsInUse));
            
            validator.Ensure("Password", request.Password).Satisfies(Rule.IsRequired);
        
            validator.Ensure("Email", request.Email).Satisfies(
                Rule.IsRequired, Rule.IsEmail, Rule.IsBrokenIf<string>(EmailInspector.EmailIsInUse));

            validator.Ensure("ConfirmEmail", request.ConfirmEmail)
                .Satisfies(Rule.IsSameAs("Email", request.Email));
            
            validator.Ensure("AgreeToTOS", request.AgreeToTOS)
                .Satisfies(Rule.GetEqualToRuleForType(true));
            
            validator.EnsureAll();
            
            // Five broken rules in total equals one per property, which the per-property checks
            // below confirm.
            Assert.AreEqual(5, validator.BrokenRules.Count);
       
            Assert.AreEqual(1, validator.BrokenRules.GetBrokenRulesForProperty("Username").Length);
		    Assert.AreEqual(1, validator.BrokenRules.GetBrokenRulesForProperty("Password").Length);
		    Assert.AreEqual(1, validator.BrokenRules.GetBrokenRulesForProperty("Email").Length);
		    Assert.AreEqual(1, validator.BrokenRules.GetBrokenRulesForProperty("ConfirmEmail").Length);
		    Assert.AreEqual(1, validator.BrokenRules.GetBrokenRulesForProperty("AgreeToTOS").Length);
      
        }
    
        /// <summary>
        /// Rules of two inspectors are told apart by their keys, so one container keeps both.
        /// </summary>
        [Test]
        public void Rules_Of_Two_Inspectors_Should_Both_Stay_In_One_Container() {
            IValidator validator = new ManualValidator();
            // Each static property read returns a new inspector instance. Satisfies drops
            // duplicates, so both rules must survive as distinct entries.
            validator.Ensure("Username", "existing").Satisfies(
                Rule.IsBrokenIf<string>(UsernameInspector.UsernameIsInUse),
                Rule.IsBrokenIf<string>(EmailInspector.EmailIsInUse));

            // Only one Ensure call was made, so index 0 is that property's container.
            Assert.AreEqual(2, validator.RuleContainers[0].Rules.Length);
        }

        /// <summary>
        /// Inspect is true only for "existing". The ErrorFormat placeholders are filled with the
        /// property name and value when a message is built.
        /// </summary>
        class UsernameInspector : IInspector<string> {
			public string ErrorFormat {
				get { return "{key} {value} is in use."; }
			}
			
			public static UsernameInspector UsernameIsInUse {
				get { return new UsernameInspector(); }
			}
			
			public bool Inspect(string value) {
				return value == "existing";
			}
	    }
	    
	    class EmailInspector : IInspector<string> {
			public string ErrorFormat {
				get { return "{key} {value} is in use."; }
			}
			
			public static EmailInspector EmailIsInUse {
				get { return new EmailInspector(); }
			}
			
			public bool Inspect(string value) {
				return value == "valid@email.com";
			}
	    }
        
        /// <summary>
        /// A plain holder for the form values that the first test validates.
        /// </summary>
        class RegisterRequest {
            string _username;
            string _password;
            string _email;
            string _confirmEmail;
            bool _agreeToTOS;
            
            public string Username { 
                get { return _username; } 
                set { _username = value; }
            }
            
            public string Password { 
                get { return _password; } 
                set { _password = value; }
            }
            
            public string Email { 
                get { return _email; } 
                set { _email = value; }
            }
            
            public string ConfirmEmail { 
                get { return _confirmEmail; } 
                set { _confirmEmail = value; }
            }
            
            public bool AgreeToTOS { 
                get { return _agreeToTOS; } 
                set { _agreeToTOS = value; }
            }
        }
    }
}
