// Stand-in for Dundas Chart for .NET (WinForms): the enumerations the statistics client sets.
namespace Dundas.Charting.WinControl
{
    public enum GradientType
    {
        None,
        LeftRight,
        TopBottom,
        DiagonalLeft,
        DiagonalRight,
        VerticalCenter
    }

    public enum BorderSkinStyle
    {
        None,
        Emboss
    }

    public enum ChartColorPalette
    {
        None,
        SeaGreen
    }

    public enum ChartValueTypes
    {
        Auto,
        Double,
        String,
        DateTime
    }

    public enum LabelsAutoFitStyle
    {
        None,
        LabelsAngleStep45
    }

    /// <summary>
    /// The library's SeriesChartType has many more members than these five, so the numeric values
    /// differ from the library's.
    /// </summary>
    public enum SeriesChartType
    {
        Column,
        Bar,
        StackedBar,
        Line,
        StepLine
    }
}
