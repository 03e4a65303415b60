/*
 * Pairs a push-notification handler key with a navigation path and an async data-preparation step.
 * CanHandle matches handlerKey against the key's enum name, case-sensitively.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Rules
{
    public class PushNotificationNavigationRule
    {
        public PushNotificationHandlerKeys Key { get; set; }

        public string Path { get; set; }

        public Func<string, Task> PrepareDataForRuleAsync { get; set; }

        public bool CanHandle(string handlerKey)
        {
            return Key.ToString() == handlerKey;
        }
    }
}
