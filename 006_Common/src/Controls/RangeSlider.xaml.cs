/*
 * A two-thumb range slider that keeps LowerValue and UpperValue inside Minimum..Maximum and at
 * least MinimumRangeInterval apart, using coerce callbacks. A change to either value or to the
 * scale re-coerces the other value(s) while internalUpdate is set, so the change callbacks this
 * triggers return early instead of recursing. RecomputeVisualState then turns the raw values into
 * pixel margins, display values (mapped by ToolTipValue and optionally snapped to ticks) and a
 * z-order. Nothing visual is computed before Loaded or while the width is zero. Loaded also fills
 * unset values and hooks the template thumbs, so the thumb last touched decides
 * ShowedToolTipValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Common.Controls;
using Math = System.Math;

/// <summary>
/// Interaction logic for RangeSlider.xaml
/// </summary>
public partial class RangeSlider
{
    /// <summary>
    /// An optional mapping from a raw value to the value displayed. When it changes, both values
    /// are re-coerced and the visuals redrawn.
    /// </summary>
    public static readonly DependencyProperty ToolTipValueProperty =
        DependencyProperty.Register(nameof(ToolTipValue), typeof(Func<double, double>), typeof(RangeSlider),
            new FrameworkPropertyMetadata(null, OnAnySettingChanged));

    /// <summary>
    /// The display value of whichever thumb is active. Only UpdateShownTooltipFromActive writes it.
    /// </summary>
    public static readonly DependencyProperty ShowedToolTipValueProperty =
        DependencyProperty.Register(nameof(ShowedToolTipValue), typeof(double), typeof(RangeSlider),
            new PropertyMetadata(0.0));


    /// <summary>
    /// Any change goes through OnAnySettingChanged, which re-coerces both values against the new
    /// lower bound.
    /// </summary>
    public static readonly DependencyProperty MinimumProperty =
        DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0.0, OnAnySettingChanged));

    /// <summary>
    /// A change re-coerces both values, so lowering Maximum below UpperValue clips UpperValue down
    /// to it.
    /// </summary>
    public static readonly DependencyProperty MaximumProperty =
        DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(1.0, OnMaximumChanged));

    /// <summary>
    /// Display values, not raw ones: they come after ToolTipValue and tick snapping, and only
    /// RecomputeVisualState sets them.
    /// </summary>
    public static readonly DependencyProperty LowerValueNewProperty =
        DependencyProperty.Register(nameof(LowerValueNew), typeof(double), typeof(RangeSlider),
            new PropertyMetadata(0.0));

    public static readonly DependencyProperty UpperValueNewProperty =
        DependencyProperty.Register(nameof(UpperValueNew), typeof(double), typeof(RangeSlider),
            new PropertyMetadata(1.0));

    /// <summary>
    /// SetZIndex swaps this pair so that only one thumb holds 1 at a time.
    /// </summary>
    public static readonly DependencyProperty LowerSliderZIndexProperty =
        DependencyProperty.Register(nameof(LowerSliderZIndex), typeof(int), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0));

    public static readonly DependencyProperty UpperSliderZIndexProperty =
        DependencyProperty.Register(nameof(UpperSliderZIndex), typeof(int), typeof(RangeSlider),
            new FrameworkPropertyMetadata(1));


    /// <summary>
    /// Coerced into [Minimum, UpperValue - MinimumRangeInterval] and binds two-way unless the
    /// binding says otherwise.
    /// </summary>
    public static readonly DependencyProperty LowerValueProperty =
        DependencyProperty.Register(nameof(LowerValue), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnLowerValueChanged, CoerceLowerValue));

    /// <summary>
    /// The 10^9 default leaves the upper value effectively unbounded until EnsureInitializedValues
    /// replaces an unset value with Maximum.
    /// </summary>
    public static readonly DependencyProperty UpperValueProperty =
        DependencyProperty.Register(nameof(UpperValue), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(Math.Pow(10, 9),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnUpperValueChanged, CoerceUpperValue));


    /// <summary>
    /// The gap both coerce callbacks keep between the two values. It has no change callback of its
    /// own.
    /// </summary>
    public static readonly DependencyProperty MinimumRangeIntervalProperty =
        DependencyProperty.Register(nameof(MinimumRangeInterval), typeof(double), typeof(RangeSlider),
            new PropertyMetadata(1.0));

    public static readonly DependencyProperty IsSnapToTickEnabledProperty =
        DependencyProperty.Register(nameof(IsSnapToTickEnabled), typeof(bool), typeof(RangeSlider),
            new PropertyMetadata(false));

    public static readonly DependencyProperty TickFrequencyProperty =
        DependencyProperty.Register(nameof(TickFrequency), typeof(double), typeof(RangeSlider),
            new PropertyMetadata(0.1));

    public static readonly DependencyProperty TickPlacementProperty =
        DependencyProperty.Register(nameof(TickPlacement), typeof(TickPlacement), typeof(RangeSlider),
            new PropertyMetadata(TickPlacement.None));

    public static readonly DependencyProperty TicksProperty =
        DependencyProperty.Register(nameof(Ticks), typeof(DoubleCollection), typeof(RangeSlider));

    /// <summary>
    /// Pixel distance from the right edge to the upper value; LeftSliderMargin is the distance from
    /// the left edge to the lower value.
    /// </summary>
    public static readonly DependencyProperty RightSliderMarginProperty =
        DependencyProperty.Register(nameof(RightSliderMargin), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0.0));

    public static readonly DependencyProperty LeftSliderMarginProperty =
        DependencyProperty.Register(nameof(LeftSliderMargin), typeof(double), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0.0));

    private enum ThumbSide { None, Lower, Upper }

    /// <summary>
    /// True while the control itself is coercing or writing properties. Every change callback
    /// checks it first and returns early.
    /// </summary>
    private bool internalUpdate;
    /// <summary>
    /// Set in Loaded. Before that, the change callbacks skip EnsureInitializedValues and
    /// RecomputeVisualState does nothing.
    /// </summary>
    private bool isLoaded;
    private bool valuesInitialized;

    // Track which thumb we consider "active" when updating the shown tooltip.
    private ThumbSide activeThumb = ThumbSide.None;


    // Hold references to thumbs so we can hook mouse events
    private Thumb? lowerThumb;
    private Thumb? upperThumb;

    /// <summary>
    /// Margins scale with ActualWidth, so a size change recomputes them.
    /// </summary>
    public RangeSlider()
    {
        InitializeComponent();
        Loaded += RangeSlider_Loaded;
        SizeChanged += (_, _)=> RecomputeVisualState();
    }

    private void RangeSlider_Loaded(object? sender, RoutedEventArgs e)
    {
        isLoaded = true;
        // Values are completed before the first recompute, so the margins are based on
        // Minimum/Maximum and not on the 10^9 default.
        EnsureInitializedValues();

        // After the template is applied, find the thumbs and subscribe to mouse events.
        HookThumbEvents();

        // Default active thumb (pick lower)
        activeThumb = ThumbSide.Lower;

        // The lower thumb is active at this point, so the shown tooltip starts with the lower
        // display value.
        RecomputeVisualState();
    }



    // Wire up thumb mouse events so whichever thumb the mouse interacts with
    // becomes the active thumb for tooltip display.
    private void HookThumbEvents()
    {
        try
        {
            // LowerSlider template may be available now
            if (LowerSlider != null && lowerThumb == null)
            {
                // Looks up the element named "Thumb" in the slider's control template. A missing
                // element, or one that is not a Thumb, gives null, and no handlers are attached.
                // The null check on the field means handlers are attached only once, even if
                // Loaded fires again.
                lowerThumb = LowerSlider.Template?.FindName("Thumb", LowerSlider) as Thumb;
                if (lowerThumb != null)
                {
                    // Hovering, pressing, starting a drag and each drag step all make the lower
                    // thumb active and refresh the shown tooltip at once.
                    lowerThumb.MouseEnter += (_, _) =>
                    {
                        activeThumb = ThumbSide.Lower;
                        UpdateShownTooltipFromActive();
                    };
                    lowerThumb.PreviewMouseDown += (_, _) =>
                    {
                        activeThumb = ThumbSide.Lower;
                        UpdateShownTooltipFromActive();
                    };
                    lowerThumb.DragStarted += (_, _) =>
                    {
                        activeThumb = ThumbSide.Lower;
                        UpdateShownTooltipFromActive();
                    };
                    lowerThumb.DragDelta += (_, _) =>
                    {
                        // ensure active remains lower while dragging lower
                        activeThumb = ThumbSide.Lower;
                        UpdateShownTooltipFromActive();
                    };
                }
            }

            // The same wiring as for the lower thumb, with the upper thumb selected instead.
            if (UpperSlider != null && upperThumb == null)
            {
                upperThumb = UpperSlider.Template?.FindName("Thumb", UpperSlider) as Thumb;
                if (upperThumb != null)
                {
                    upperThumb.MouseEnter += (_, _) =>
                    {
                        activeThumb = ThumbSide.Upper;
                        UpdateShownTooltipFromActive();
                    };
                    upperThumb.PreviewMouseDown += (_, _) =>
                    {
                        activeThumb = ThumbSide.Upper;
                        UpdateShownTooltipFromActive();
                    };
                    upperThumb.DragStarted += (_, _) =>
                    {
                        activeThumb = ThumbSide.Upper;
                        UpdateShownTooltipFromActive();
                    };
                    upperThumb.DragDelta += (_, _) =>
                    {
                        activeThumb = ThumbSide.Upper;
                        UpdateShownTooltipFromActive();
                    };
                }
            }
        }
        catch
        {
            // swallow - defensive against template shape changes
        }
    }

    // Update the ShowedToolTipValue depending on which thumb is active.
    private void UpdateShownTooltipFromActive()
    {
        // With ThumbSide.None, ShowedToolTipValue keeps its previous value.
        switch (activeThumb)
        {
            case ThumbSide.Lower:
                ShowedToolTipValue = LowerValueNew;
                break;
            case ThumbSide.Upper:
                ShowedToolTipValue = UpperValueNew;
                break;
        }
    }

    public double LeftSliderMargin
    {
        get => (double)GetValue(LeftSliderMarginProperty);
        set => SetValue(LeftSliderMarginProperty, value);
    }

    public double RightSliderMargin
    {
        get => (double)GetValue(RightSliderMarginProperty);
        set => SetValue(RightSliderMarginProperty, value);
    }

    public Func<double, double>? ToolTipValue
    {
        get => (Func<double, double>)GetValue(ToolTipValueProperty);
        set => SetValue(ToolTipValueProperty, value);
    }

    private double ShowedToolTipValue
    {
        get => (double)GetValue(ShowedToolTipValueProperty);
        set => SetValue(ShowedToolTipValueProperty, value);
    }

    public double Minimum
    {
        get => (double)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public double Maximum
    {
        get => (double)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    public double LowerValue
    {
        get => (double)GetValue(LowerValueProperty);
        set => SetValue(LowerValueProperty, value);
    }

    public double UpperValue
    {
        get => (double)GetValue(UpperValueProperty);
        set => SetValue(UpperValueProperty, value);
    }

    public double MinimumRangeInterval
    {
        get => (double)GetValue(MinimumRangeIntervalProperty);
        set => SetValue(MinimumRangeIntervalProperty, value);
    }

    public double LowerValueNew
    {
        get => (double)GetValue(LowerValueNewProperty);
        set => SetValue(LowerValueNewProperty, value);
    }

    public double UpperValueNew
    {
        get => (double)GetValue(UpperValueNewProperty);
        set => SetValue(UpperValueNewProperty, value);
    }

    public bool IsSnapToTickEnabled
    {
        get => (bool)GetValue(IsSnapToTickEnabledProperty);
        set => SetValue(IsSnapToTickEnabledProperty, value);
    }

    public double TickFrequency
    {
        get => (double)GetValue(TickFrequencyProperty);
        set => SetValue(TickFrequencyProperty, value);
    }

    public TickPlacement TickPlacement
    {
        get => (TickPlacement)GetValue(TickPlacementProperty);
        set => SetValue(TickPlacementProperty, value);
    }

    public DoubleCollection Ticks
    {
        get => (DoubleCollection)GetValue(TicksProperty);
        set => SetValue(TicksProperty, value);
    }

    public int LowerSliderZIndex
    {
        get => (int)GetValue(LowerSliderZIndexProperty);
        set => SetValue(LowerSliderZIndexProperty, value);
    }

    public int UpperSliderZIndex
    {
        get => (int)GetValue(UpperSliderZIndexProperty);
        set => SetValue(UpperSliderZIndexProperty, value);
    }

    // ---- инициализация ----
    private void EnsureInitializedValues()
    {
        // Runs its body once. It is called from Loaded and from every change callback after
        // loading.
        if (valuesInitialized)
            return;

        // UnsetValue means no local value or binding was given. Lower is assigned first while
        // Upper may still hold 10^9, so the lower coerce does not clip it. With Minimum 0 and
        // Maximum 100, the values become 0 and 100.
        if (ReadLocalValue(LowerValueProperty) == DependencyProperty.UnsetValue)
            LowerValue = Minimum;

        if (ReadLocalValue(UpperValueProperty) == DependencyProperty.UnsetValue)
            UpperValue = Maximum;

        // Re-coerces both values against their final limits. internalUpdate keeps the resulting
        // change callbacks from running again.
        internalUpdate = true;
        try
        {
            CoerceValue(LowerValueProperty);
            CoerceValue(UpperValueProperty);
        }
        finally
        {
            internalUpdate = false;
        }

        valuesInitialized = true;
    }

    // ---- свойства шкалы ----
    private static void OnAnySettingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The same sequence runs for Minimum and ToolTipValue: complete the values, re-coerce
        // lower then upper, and redraw.
        var s = (RangeSlider)d;
        if (s.internalUpdate)
            return;

        // Before Loaded, coercion still runs here, but unset values are not yet filled from
        // Minimum/Maximum.
        if (s.isLoaded)
            s.EnsureInitializedValues();

        s.internalUpdate = true;
        try
        {
            // CoerceValue starts again from the stored base value, so a value clipped earlier can
            // recover its requested value once the limits widen.
            s.CoerceValue(LowerValueProperty);
            s.CoerceValue(UpperValueProperty);
        }
        finally
        {
            s.internalUpdate = false;
        }

        s.RecomputeVisualState();
    }

    /// <summary>
    /// Worked case: Lower 10, Upper 80, interval 1, and Maximum goes from 100 to 50. Lower stays
    /// 10, since maxLower is 79. Upper becomes max(min(80, 50), 11), which is 50.
    /// </summary>
    private static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var s = (RangeSlider)d;
        if (s.internalUpdate)
            return;

        if (s.isLoaded)
            s.EnsureInitializedValues();

        s.internalUpdate = true;
        try
        {
            s.CoerceValue(LowerValueProperty);
            s.CoerceValue(UpperValueProperty);
        }
        finally
        {
            s.internalUpdate = false;
        }

        s.RecomputeVisualState();
    }

    // ---- ограничения диапазона ----
    private static object CoerceLowerValue(DependencyObject d, object baseValue)
    {
        var s = (RangeSlider)d;
        var v = (double)baseValue;
        // With Upper 80, interval 5 and Minimum 0, maxLower is 75, so 90 becomes 75 and -3 becomes
        // 0. With Upper 3, maxLower is -2 and is raised to 0, which pins Lower at Minimum.
        var maxLower = s.UpperValue - s.MinimumRangeInterval;
        var min = s.Minimum;
        if (maxLower < min)
            maxLower = min;
        return Math.Min(Math.Max(v, min), maxLower);
    }

    private static object CoerceUpperValue(DependencyObject d, object baseValue)
    {
        var s = (RangeSlider)d;
        var v = (double)baseValue;
        // With Lower 20, interval 5 and Maximum 100, minUpper is 25, so 10 becomes 25 and 150
        // becomes 100. With Lower 98, minUpper is 103 and is capped to 100.
        var minUpper = s.LowerValue + s.MinimumRangeInterval;
        var max = s.Maximum;
        if (minUpper > max)
            minUpper = max;
        return Math.Max(Math.Min(v, max), minUpper);
    }

    // ---- при смене значений обновляем визуал ----
    private static void OnLowerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var s = (RangeSlider)d;
        if (s.internalUpdate)
            return;

        if (s.isLoaded)
            s.EnsureInitializedValues();

        s.internalUpdate = true;
        try
        {
            // Lower has already been coerced by its own callback, so only the opposite value needs
            // rechecking.
            s.CoerceValue(UpperValueProperty);
        }
        finally
        {
            s.internalUpdate = false;
        }

        s.RecomputeVisualState();
    }

    private static void OnUpperValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var s = (RangeSlider)d;
        if (s.internalUpdate)
            return;

        if (s.isLoaded)
            s.EnsureInitializedValues();

        s.internalUpdate = true;
        try
        {
            s.CoerceValue(LowerValueProperty);
        }
        finally
        {
            s.internalUpdate = false;
        }

        s.RecomputeVisualState();
    }

    // ---- визуальное состояние (маргины, тултипы, zindex) ----
    private void RecomputeVisualState()
    {
        // Margins divide by the value span and scale by the width, so an unloaded, zero-width or
        // empty-range control is left as it is.
        if (!isLoaded)
            return;

        // Update tooltips/margins only if we actually have width and a valid range.
        if (ActualWidth <= 0)
            return;

        // Maximum <= Minimum would make the span used as a divisor zero or negative.
        if (Maximum <= Minimum)
            return;

        // Perform visual updates (everything that depends on ActualWidth)
        internalUpdate = true;


        // ------------------ LOWER TOOLTIP & MARGIN ------------------
        var rawLower = LowerValue;
        // The ToolTipValue mapping applies only to display values; margins and z-order still use
        // the raw value.
        var displayLower = ToolTipValue != null
            ? ToolTipValue(rawLower)
            : rawLower;

        // Worked case: display 0.37 with frequency 0.1 snaps down to 0.3.
        if (IsSnapToTickEnabled && TickFrequency > 0)
        {
            displayLower = SnapDownToTick(displayLower, TickFrequency);
        }

        LowerValueNew = displayLower;

        // Worked case: Minimum 0, Maximum 100, width 200 and lower 25 give a left margin of 50 px.
        LeftSliderMargin
            = (rawLower - Minimum) / (Maximum - Minimum) * ActualWidth;

        // ------------------ UPPER TOOLTIP & MARGIN ------------------
        var rawUpper = UpperValue;
        var displayUpper = ToolTipValue != null
            ? ToolTipValue(rawUpper)
            : rawUpper;

        // An upper display value equal to Maximum is not snapped. Maximum 1.05 with frequency 0.1
        // stays 1.05 instead of dropping to 1.0.
        if (IsSnapToTickEnabled && TickFrequency > 0 && !AreClose(displayUpper, Maximum))
        {
            displayUpper = SnapDownToTick(displayUpper, TickFrequency);
        }

        UpperValueNew = displayUpper;

        // Worked case: Minimum 0, Maximum 100, width 200 and upper 75 give 50 px. The clamp keeps
        // the margin from going negative.
        RightSliderMargin
            = Math.Max((Maximum - rawUpper) / (Maximum - Minimum) * ActualWidth, 0);

        // Update shown tooltip based on the active thumb (now that values are displayed)
        UpdateShownTooltipFromActive();

        // Z-index
        SetZIndex(this);

        internalUpdate = false;
    }

    private static bool AreClose(double a, double b)
    {
        // An absolute tolerance of 1e-9 that ignores the size of the values.
        return Math.Abs(a - b) < 1e-9;
    }

    // Truncates toward zero to a multiple of frequency; a remainder that is a full step within
    // rounding error counts as zero.
    private static double SnapDownToTick(double value, double frequency)
    {
        // The C# % operator keeps the dividend's sign, so -0.25 % 0.1 is about -0.05 and the
        // result is -0.2. In binary floating point, 0.3 % 0.1 is about 0.0999…, and the AreClose
        // check treats it as 0 so that 0.3 stays 0.3.
        var remainder = value % frequency;
        if (AreClose(Math.Abs(remainder), frequency))
            remainder = 0;
        return value - remainder;
    }

    private static void SetZIndex(RangeSlider s)
    {
        // With Minimum 0 and Maximum 100 the midpoint is 50. A LowerValue of 60 gives the lower
        // slider z-index 1, and a LowerValue of exactly 50 leaves the upper slider on top.
        var mid = (s.Minimum + s.Maximum) / 2;
        if (s.LowerValue > mid)
        {
            s.LowerSliderZIndex = 1;
            s.UpperSliderZIndex = 0;
        }
        else
        {
            s.LowerSliderZIndex = 0;
            s.UpperSliderZIndex = 1;
        }
    }
}
