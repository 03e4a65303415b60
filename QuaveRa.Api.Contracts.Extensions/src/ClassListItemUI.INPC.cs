/*
 * Declares the item's PropertyChanged event and keeps its backing field out of serialization.
 */
using System;
using System.ComponentModel;

namespace QuaveRa.Api.Contracts.Extensions
{
    public partial class ClassListItemUI : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
