namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum BookingAction
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Book")]
        Book = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"BookOnWaitingList")]
        BookOnWaitingList = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"ManageYourBookings")]
        ManageYourBookings = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"CancelBooking")]
        CancelBooking = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"CancelWaitingList")]
        CancelWaitingList = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Upgrade")]
        Upgrade = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"Join")]
        Join = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"Unavailable")]
        Unavailable = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"BookGymSlot")]
        BookGymSlot = 8,
        Cancel = 9,
        None = 10,
        JoinWaitingList = 11,
        LeaveWaitingList = 12,
        UpgradeMembership = 13,
        ManageBooking = 14,
        FindAvailableGymSlots = 15,
        BookAccessSlot = 16,
        CancelAccessSlot = 17,
        AccessSlotUnavailable = 18,
        ClassNotAvailable = 19,
        BookingSlotDependantTimeCapReached = 20,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum BookingStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Unavailable")]
        Unavailable = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Booked")]
        Booked = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"OnWaitingList")]
        OnWaitingList = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"AlreadyStarted")]
        AlreadyStarted = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"UpgradeToBook")]
        UpgradeToBook = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"JoinToBook")]
        JoinToBook = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"FullyBooked")]
        FullyBooked = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"WaitingList")]
        WaitingList = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Available")]
        Available = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"BookingLimitReached")]
        BookingLimitReached = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"TooFarInAdvance")]
        TooFarInAdvance = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"StartTimeConflict")]
        StartTimeConflict = 11,
        [System.Runtime.Serialization.EnumMember(Value = @"NonBookable")]
        NonBookable = 12,
        [System.Runtime.Serialization.EnumMember(Value = @"GymSlotNotBooked")]
        GymSlotNotBooked = 13,
        Cancelled = 14,
        GymSlotOption = 15,
        Unknown = 16,
        Waitlisted = 17,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum GymStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Blocked")]
        Blocked = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"ComingSoon")]
        ComingSoon = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Open")]
        Open = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Paused")]
        Paused = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"PreJoin")]
        PreJoin = 4,
        Preopen = 5,
    }
}
