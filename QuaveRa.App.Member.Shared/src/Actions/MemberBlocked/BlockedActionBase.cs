/*
 * Shared base for blocked-member actions: the constructor loads translated text, and subclasses
 * supply the matching rule in CanHandle, flags such as Priority, and the work done by
 * ExecuteAsync.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public abstract class BlockedActionBase : IMemberBlockedAction
    {
        private readonly BlockedActionText _blockedActionText = new BlockedActionText();

        public string Title => _blockedActionText.Title;
        public string Message => _blockedActionText.Message;
        public string ActionText => _blockedActionText.Action;

        /// <summary>
        /// Settable callback that opens a URL in an embedded browser; the live chat action invokes
        /// it, so it must be assigned before that action runs.
        /// </summary>
        public Func<string, Task> EmbeddedBrowserNavigation { get; set; }

        public abstract bool ExecutionRequiresAuthentication { get; }
        
        public abstract int Priority { get; }

        public abstract bool IsWhatsAppAllowed { get; }
        
        public virtual bool CanLogOutAfterExecution => true;
        
        public abstract bool IsWebJourney { get; }

        protected BlockedActionBase(ITranslationService translationService)
        {
            // Derived field initializers run before this constructor and derived constructor
            // bodies run after it, so resource fields already exist here but injected services are
            // still unassigned.
            translationService.ResolveProperties(this);

            var typeName = GetType().Name;
            // The concrete type name, such as DebtOnAccountAction, selects each action's Title,
            // Message and Action text under the shared category.
            translationService.ResolveProperties(_blockedActionText, "BlockedMemberPageText", typeName);
        }

        public abstract bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason);

        public abstract Task ExecuteAsync();
    }

    public sealed class BlockedActionText
    {
        [ResourceString] public string Title { get; set; } = null;
        [ResourceString] public string Message { get; set; } = null;
        [ResourceString] public string Action { get; set; } = null;
    }
}
