/*
 * Checks Helper's static rules without a device or the UI: converting values between device text
 * and screen objects, parsing the GETDIA text, and the event sets offered by restore and event
 * filters. The class is in the App collection, so xUnit does not run it in parallel with the UI
 * tests.
 */
using System;
using System.Collections.Generic;
using PELMENIX;
using Xunit;

/// <summary>
/// The rules the screens and the device link rest on: value conversions, the diagnostics text,
/// event filters.
/// </summary>
[Collection("App")]
public class RuleTests
{
    [Fact]
    public void DeviceValuesConvertBothWays()
    {
        // A number maps to the enum member with that value. Text that is neither a number nor a
        // member name, such as "forty" or "Latch", gives null.
        Assert.Equal(U1TY_ENUM.Latch_NO, Helper.ConvertDeviceValueToObjectValue("U1TY", typeof(U1TY_ENUM), "2"));
        Assert.Equal(PELMENIX_EVENT_BITS.Input_1 | PELMENIX_EVENT_BITS.Input_3,
            Helper.ConvertDeviceValueToObjectValue("U1RE", typeof(PELMENIX_EVENT_BITS), "Input_1, Input_3"));
        Assert.Equal(42, Helper.ConvertDeviceValueToObjectValue("U1PR", typeof(int), "42"));
        Assert.Null(Helper.ConvertDeviceValueToObjectValue("U1PR", typeof(int), "forty"));
        Assert.Null(Helper.ConvertDeviceValueToObjectValue("U1TY", typeof(U1TY_ENUM), "Latch"));

        // On the way to the device, flags go as their combined integer written as text, and null
        // goes as an empty string.
        Assert.Equal(((int)(PELMENIX_EVENT_BITS.Input_1 | PELMENIX_EVENT_BITS.Input_3)).ToString(),
            Helper.ConvertObjectValueToDeviceValue("U1RE", PELMENIX_EVENT_BITS.Input_1 | PELMENIX_EVENT_BITS.Input_3));
        Assert.Equal("", Helper.ConvertObjectValueToDeviceValue("I1LB", null));
        Assert.Equal("7", Helper.ConvertObjectValueToDeviceValue("U1PR", 7));
        Assert.True(Helper.IsExecuteCommand("GETDIA"));
        Assert.False(Helper.IsExecuteCommand("SFTR"));
    }

    [Fact]
    public void DiagnosticsTextParses()
    {
        Dictionary<string, object> data;
        Helper.ParseDiagnostics("P0A1B0S17E1I1000O0001C24/11/26,08:05", out data);
        Assert.False((bool)data["PSTN"]);
        Assert.True((bool)data["AC"]);
        Assert.False((bool)data["BATTERY"]);
        Assert.Equal(17, data["SIGNAL"]);
        Assert.True((bool)data["INPUT_STATUS"]);
        Assert.True((bool)data["INPUT1"]);
        Assert.False((bool)data["INPUT2"]);
        Assert.True((bool)data["OUTPUT4"]);
        Assert.Equal(new DateTime(2026, 11, 24, 8, 5, 0), data["CLOCK"]);

        // An all-zero clock has no valid date, so CLOCK falls back to a time within a minute of
        // now.
        Helper.ParseDiagnostics("P1A1B1S0E0I0000O0000C00/00/00,00:00", out data);
        Assert.True((bool)data["PSTN"]);
        Assert.InRange((DateTime)data["CLOCK"], DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
    }

    [Fact]
    public void RestoreListsOfferOnlyEventsThatHaveARestore()
    {
        // The restore filter, F1RS, offers Input_4 and Tamper but not Periodic_Test. Each event
        // filter, such as F1RE, offers the same set as MSRE.
        PELMENIX_EVENT_BITS restores = Helper.GetFilterEventsBits("F1RS");
        PELMENIX_EVENT_BITS events = Helper.GetFilterEventsBits("MSRE");
        Assert.True(restores.HasFlag(PELMENIX_EVENT_BITS.Input_4 | PELMENIX_EVENT_BITS.Tamper));
        Assert.False(restores.HasFlag(PELMENIX_EVENT_BITS.Periodic_Test));
        Assert.True(events.HasFlag(PELMENIX_EVENT_BITS.Periodic_Test | PELMENIX_EVENT_BITS.Provider_Message));
        Assert.Equal(events, Helper.GetFilterEventsBits("F1RE"));
    }
}
