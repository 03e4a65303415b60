/*
 * Declares asynchronous retrieval of personal training data: the overall offering, and the trainer
 * profiles for a gym id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;

namespace QuaveRa.App.Member.Shared.PersonalTraining.CachedClient
{
    public interface ICachedPersonalTrainingClient
    {
        /// <summary>
        /// The token is a nullable optional parameter, so omitting it passes null rather than
        /// CancellationToken.None.
        /// </summary>
        Task<PersonalTrainingOffering> GetPersonalTrainersAsync(CancellationToken? cancellationToken = null);

        Task<List<PersonalTrainingTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId, CancellationToken? cancellationToken = null);
    }
}
