/*
 * Display state for one workout in a plan: progress flags, position, week and summary figures
 * alongside its reference.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PropertyChanged;
using QuaveRa.App.Common.Models;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// The PropertyChanged.Fody attribute makes each auto-property setter raise the declared
    /// PropertyChanged event, so bound views update without hand-written setters.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class WorkoutUI : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNextUp { get; set; }
        
        public bool InProgress { get; set; }
        
        public bool Completed { get; set; }
        
        public int Position { get; set; }

        public string SchemaId { get; set; }
        
        public int DurationInMinutes { get; set; }
        
        public int TotalExercises { get; set; }

        public int AverageKiloCalories { get; set; }

        public TrainingWorkoutReference WorkoutReference { get; set; }

        public int WeekNumber { get; set; }
    }
}
