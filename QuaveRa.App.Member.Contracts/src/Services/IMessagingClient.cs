/*
 * Fetches every content card in one asynchronous call and returns them as a list of content card
 * interfaces.
 */
using QuaveRa.App.Common.Contracts.Contracts;
using QuaveRa.App.Member.Shared.Models.Messaging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IMessagingClient
    {
        Task<List<IContentCard>> GetAllContentCardsAsync();
    }
}
