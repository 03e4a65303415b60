/*
 * Edits the static PgLayoutGrid override settings through bindable properties: interval,
 * colour-name and opacity-name properties are loaded from the current overrides or defaults, and
 * the colour and opacity values are derived from those names. The constructor first snapshots the
 * existing overrides. Save writes the edited values back as overrides. Reset restores the snapshot
 * for intervals, colours and opacity. Both then navigate back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.LayoutGridConfigPage;

public partial class LayoutGridConfigPageViewModel : ViewModelBase
{
    /// <summary>
    /// Turns a colour name such as "Blue" into a Color for MajorColor and MinorColor; created once
    /// in the constructor and reused.
    /// </summary>
    private readonly ColorTypeConverter colorTypeConverter;

    /// <summary>
    /// Holds the opacity choices as strings; GridOpacity parses the selected one back to a double.
    /// </summary>
    private List<string> _opacities;

    private int _majorInterval;
    private int _minorInterval;

    private string _majorColorName;
    private string _minorColorName;
    private string _gridOpacityName;

    /// <summary>
    /// Override values captured when the page opens, before anything is edited, so Reset can put
    /// them back; null means no override was set.
    /// </summary>
    private readonly int? _previousMajorInterval;
    private readonly int? _previousMinorInterval;
    private readonly double? _previousGridOpacity;

    private bool _disabled;

    private ICommand _saveCommand;

    public List<string> Opacities
    {
        get => _opacities;
        set
        {
            // Each setter returns early on an unchanged value, so bound views get a change
            // notification only on a real change.
            if (Equals(Opacities, value)) return;

            _opacities = value;
            OnPropertyChanged();
        }
    }

    public int MajorInterval
    {
        get => _majorInterval;
        set
        {
            if (_majorInterval == value) return;

            _majorInterval = value;
            OnPropertyChanged();
        }
    }

    public int MinorInterval
    {
        get => _minorInterval;
        set
        {
            if (_minorInterval == value) return;

            _minorInterval = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Parsed with the invariant culture, like the ToString that fills GridOpacityName, so the two
    /// stay consistent. A null or unparsable name falls back to fully opaque (1.0).
    /// </summary>
    public double GridOpacity
    {
        get
        {
            if (double.TryParse(GridOpacityName, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                return value;
            }

            return 1.0d;
        }
    }

    /// <summary>
    /// Rebuilt by reflection on every read from the public static fields of Color. Unlike
    /// GetColorName, it does not check the field type.
    /// </summary>
    public IList<string> ColorNames
    {
        get
        {
            return typeof(Color).GetRuntimeFields()
                .Where(f => f.IsPublic && f.IsStatic)
                .Select(f => f.Name)
                .ToList();
        }
    }

    public string MajorColorName
    {
        get => _majorColorName;
        set
        {
            if (string.Equals(_majorColorName, value, StringComparison.Ordinal)) return;

            _majorColorName = value;
            // MajorColor has no field of its own and is computed from this name, so its
            // notification is raised here for bound views to re-read it.
            OnPropertyChanged(nameof(MajorColor));
            OnPropertyChanged();
        }
    }

    public Color MajorColor
    {
        get
        {
            // A null, empty or whitespace name yields Color.Default instead of calling the
            // converter.
            if (string.IsNullOrWhiteSpace(MajorColorName)) return Color.Default;
            else return (Color)colorTypeConverter.ConvertFromInvariantString(MajorColorName);
        }
    }

    public string MinorColorName
    {
        get => _minorColorName;
        set
        {
            if (string.Equals(_minorColorName, value, StringComparison.Ordinal)) return;

            _minorColorName = value;
            OnPropertyChanged(nameof(MinorColor));
            OnPropertyChanged();
        }
    }

    public Color MinorColor
    {
        get
        {
            if (string.IsNullOrWhiteSpace(MinorColorName)) return Color.Default;
            else return (Color)colorTypeConverter.ConvertFromInvariantString(MinorColorName);
        }
    }

    public string GridOpacityName
    {
        get => _gridOpacityName;
        set
        {
            if (string.Equals(_gridOpacityName, value, StringComparison.Ordinal)) return;

            _gridOpacityName = value;
            OnPropertyChanged(nameof(GridOpacity));
            OnPropertyChanged();
        }
    }

    public bool Disabled
    {
        get => _disabled;
        set
        {
            if (_disabled == value) return;

            _disabled = value;
            OnPropertyChanged();
        }
    }

    public ICommand SaveCommand
    {
        get => _saveCommand;
        set
        {
            if (Equals(_saveCommand, value)) return;

            _saveCommand = value;
            OnPropertyChanged();
        }
    }

    private ICommand _resetCommand;
    public ICommand ResetCommand
    {
        get => _resetCommand;
        set
        {
            if (Equals(_resetCommand, value)) return;

            _resetCommand = value;
            OnPropertyChanged();
        }
    }

    public LayoutGridConfigPageViewModel(
        IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
    {
        colorTypeConverter = new ColorTypeConverter();
        PageTitle = "Layout Grid Config";

        // Snapshot taken directly from PgLayoutGrid, before the posted update below runs, so it
        // holds the values as they were on entry.
        _previousMajorInterval = PgLayoutGrid.MajorIntervalOverride;
        _previousMinorInterval = PgLayoutGrid.MinorIntervalOverride;
        _previousMajorColor = PgLayoutGrid.MajorColorOverride;
        _previousMinorColor = PgLayoutGrid.MinorColorOverride;
        _previousGridOpacity = PgLayoutGrid.GridOpacityOverride;

        // Ten steps from 0.1 to 1.0; the selected entry becomes GridOpacityName.
        Opacities = new List<string>()
        {
            "0.1", "0.2", "0.3", "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0",
        };

        // Posted to the main thread, because these setters raise property-change notifications for
        // the bound UI. The block runs after being dequeued, not inline in the constructor.
        Device.BeginInvokeOnMainThread(() =>
        {
            MajorInterval = PgLayoutGrid.MajorIntervalOverride ?? PgLayoutGrid.MajorIntervalDefault;
            MinorInterval = PgLayoutGrid.MinorIntervalOverride ?? PgLayoutGrid.MinorIntervalDefault;

            // An override wins over the default; either colour is turned into a name through
            // GetColorName.
            MajorColorName = !PgLayoutGrid.MajorColorOverride.HasValue ? GetColorName(PgLayoutGrid.MajorColorDefault) : GetColorName(PgLayoutGrid.MajorColorOverride.Value);
            MinorColorName = !PgLayoutGrid.MinorColorOverride.HasValue ? GetColorName(PgLayoutGrid.MinorColorDefault) : GetColorName(PgLayoutGrid.MinorColorOverride.Value);
            // Formatted with the invariant culture so the GridOpacity getter can parse it back,
            // e.g. 0.5 becomes "0.5" and parses to 0.5.
            GridOpacityName = !PgLayoutGrid.GridOpacityOverride.HasValue ? PgLayoutGrid.GridOpacityDefault.ToString(CultureInfo.InvariantCulture) : PgLayoutGrid.GridOpacityOverride.Value.ToString(CultureInfo.InvariantCulture);
            Disabled = PgLayoutGrid.Disabled ?? false;
        });

        CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
        SaveCommand = HandledByPrismAsync(HandleSaveAsync);
        ResetCommand = HandledByPrismAsync(HandleResetAsync);
    }

    private async Task HandleSaveAsync()
    {
        // Every edited value is stored as an override, even one equal to its default. Opacity goes
        // through GridOpacity, so an unparsable name is saved as 1.0.
        PgLayoutGrid.MajorIntervalOverride = MajorInterval;
        PgLayoutGrid.MinorIntervalOverride = MinorInterval;

        PgLayoutGrid.MajorColorOverride = MajorColor;
        PgLayoutGrid.MinorColorOverride = MinorColor;
        PgLayoutGrid.GridOpacityOverride = GridOpacity;
        PgLayoutGrid.Disabled = Disabled;

        await OnNavigateBackRequest();
    }

    private async Task HandleResetAsync()
    {
        // Restores the snapshot taken in the constructor; a null there clears the override again.
        PgLayoutGrid.MajorIntervalOverride = _previousMajorInterval;
        PgLayoutGrid.MinorIntervalOverride = _previousMinorInterval;

        PgLayoutGrid.MajorColorOverride = _previousMajorColor;
        PgLayoutGrid.MinorColorOverride = _previousMinorColor;
        PgLayoutGrid.GridOpacityOverride = _previousGridOpacity;

        await OnNavigateBackRequest();
    }

    /// <summary>
    /// Finds the public static Color field whose value equals the given colour and returns that
    /// field's name. The match is by value, so a colour with no named field falls back to "Red",
    /// and saving then stores red.
    /// </summary>
    private string GetColorName(Color color)
    {
        var fields = typeof(Color).GetRuntimeFields();
        foreach (var c in fields)
        {
            if (c.FieldType == typeof(Color) && c.IsPublic && c.IsStatic)
            {
                if (Equals(color, c.GetValue(null)))
                {
                    return c.Name;
                }
            }
        }

        return "Red";
    }

    /// <summary>
    /// Re-reads PgLayoutGrid with the same override-or-default rules as the constructor's posted
    /// block, but runs on the calling thread.
    /// </summary>
    private void RefreshToDefaults()
    {
        MajorInterval = PgLayoutGrid.MajorIntervalOverride ?? PgLayoutGrid.MajorIntervalDefault;
        MinorInterval = PgLayoutGrid.MinorIntervalOverride ?? PgLayoutGrid.MinorIntervalDefault;

        MajorColorName = !PgLayoutGrid.MajorColorOverride.HasValue ? GetColorName(PgLayoutGrid.MajorColorDefault) : GetColorName(PgLayoutGrid.MajorColorOverride.Value);
        MinorColorName = !PgLayoutGrid.MinorColorOverride.HasValue ? GetColorName(PgLayoutGrid.MinorColorDefault) : GetColorName(PgLayoutGrid.MinorColorOverride.Value);
        GridOpacityName = !PgLayoutGrid.GridOpacityOverride.HasValue ? PgLayoutGrid.GridOpacityDefault.ToString(CultureInfo.InvariantCulture) : PgLayoutGrid.GridOpacityOverride.Value.ToString(CultureInfo.InvariantCulture);
        Disabled = PgLayoutGrid.Disabled ?? false;
    }
}
