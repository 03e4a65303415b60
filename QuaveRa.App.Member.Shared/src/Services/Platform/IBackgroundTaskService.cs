/*
 * BeginTask returns an opaque task id to be handed back to EndTask, and takes an action to run on
 * cancellation.
 */
using System;

namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IBackgroundTaskService
    {
        object BeginTask(Action actionWhenCancelled);

        void EndTask(object taskId);
    }
}
