/*
 * Declares two public enumerations and four string constants for marker names; nothing here runs.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.EvreTro
{
  public enum EvreTroLOOffsetMode
  {
    /// <summary>
    /// No member sets a value, so Auto is 0, NoOffset 1 and Disabled 2, and reordering them changes
    /// those numbers.
    /// </summary>
    Auto,
    NoOffset,
    Disabled,
  }

  public enum RfsgPlaybackAutomaticSGSASharedLO
  {
    Disabled = 0,
    Enabled = 1,
  }


  public static class RfsgPlaybackConstants
  {
    public const string Marker0 = "marker0";
    public const string Marker1 = "marker1";
    public const string Marker2 = "marker2";
    public const string Marker3 = "marker3";
  }
}
