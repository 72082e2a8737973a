/*
 * Tests the validation helpers, checking both the boolean they return and the error boxes they
 * show. boxesShownBy runs a call while a timer closes every open form. The assert helpers then
 * require either exactly one box captioned Error with a false result, or no box and a true result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TKAdapterPC;
using Xunit;

public class DataValidationTests
{
    /// <summary>
    /// Runs call while a timer closes each warning box it shows; returns "caption: text" of each box.
    /// The text is read from Mono's message box form, as nobody can read it off the screen here.
    /// </summary>
    private static List<string> boxesShownBy(Func<bool> call, out bool result)
    {
        var boxes = new List<Form>();
        using (var timer = new Timer { Interval = 100 })
        {
            // A Windows Forms timer ticks through the message loop, and a modal message box keeps
            // that loop running, so this handler fires while the call is blocked on the box.
            timer.Tick += (sender, e) =>
            {
                // The open forms are copied first because closing one changes
                // Application.OpenForms during the loop; the Contains check keeps a form that is
                // still open at the next tick from being counted twice.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!boxes.Contains(form))
                        boxes.Add(form);
                    form.Close();
                }
            };
            timer.Start();
            result = call();
        }
        // If the field is absent, the ?. yields null and only the caption and colon are recorded.
        return boxes.Select(form => form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form)).ToList();
    }

    private static void assertFailsWithOneBox(string expected, Func<bool> call)
    {
        bool result;
        Assert.Equal(new[] { "Error: " + expected }, boxesShownBy(call, out result));
        Assert.False(result);
    }

    private static void assertPassesWithoutBox(Func<bool> call)
    {
        bool result;
        Assert.Empty(boxesShownBy(call, out result));
        Assert.True(result);
    }

    [Fact]
    public void TelephoneNumberIsCheckedForEmptinessLengthAndFormat()
    {
        assertPassesWithoutBox(() => DataValidation.validateTextAsTelefonNumber("*+#0123/45.6-7 8", 1, 2, false));
        // With the last argument true, a number made of only a space passes without a box.
        assertPassesWithoutBox(() => DataValidation.validateTextAsTelefonNumber(" ", 2, 2, true));
        assertFailsWithOneBox("Please enter attendee 2 call number 1", () => DataValidation.validateTextAsTelefonNumber("", 1, 2, false));
        // Attendee 0 is reported as the master, and null fails like an empty number.
        assertFailsWithOneBox("Please enter master call number 2", () => DataValidation.validateTextAsTelefonNumber(null, 2, 0, false));
        assertFailsWithOneBox("The telephone number is too long (at most 24 characters)", () => DataValidation.validateTextAsTelefonNumber(new string('1', 25), 1, 2, false));
        assertFailsWithOneBox("The telephone number has wrong format", () => DataValidation.validateTextAsTelefonNumber("0123 abc", 1, 2, false));
    }

    [Fact]
    public void BusAddressMustBeGivenAndParse()
    {
        assertPassesWithoutBox(() => DataValidation.validateTextAsBusaddress("1.23", 5));
        assertFailsWithOneBox("The bus address of attendee 5 is empty", () => DataValidation.validateTextAsBusaddress("", 5));
        assertFailsWithOneBox("The bus address of attendee 5 has wrong format", () => DataValidation.validateTextAsBusaddress("1.256", 5));
    }

    [Fact]
    public void AnalogAddressIsTwoNumbersUpTo255JoinedByOneDot()
    {
        Assert.NotNull(MeltenexAnalogAddress.Parse("1.23"));
        Assert.NotNull(MeltenexAnalogAddress.Parse("0.255"));
        foreach (string wrong in new[] { "7", "1.2.3", "a.b", "1.256", "256.1", "1.", ".1", "", "1.2\n", "-1.2" })
            Assert.Null(MeltenexAnalogAddress.Parse(wrong));
    }

    [Fact]
    public void NumberMustLieWithinItsBounds()
    {
        // The arguments are text, maximum and minimum, and both bounds are inclusive: 100 passes
        // against a maximum of 100, and 10 against a minimum of 10.
        Assert.True(DataValidation.validateTextAsNumber("42", 100, 0));
        Assert.True(DataValidation.validateTextAsNumber("100", 100, 0));
        Assert.True(DataValidation.validateTextAsNumber("10", 100, 10));
        Assert.False(DataValidation.validateTextAsNumber("5", 100, 10));
        Assert.False(DataValidation.validateTextAsNumber("101", 100, 0));
        Assert.False(DataValidation.validateTextAsNumber("4x", 100, 0));
        Assert.False(DataValidation.validateTextAsNumber("", 100, 0));
    }

    [Fact]
    public void CallNumberIsReadFromByte4UntilByte153SkippingHighBytes()
    {
        // Expected trace: the four leading '9' bytes are skipped, '0' is kept, 200 and 127 are
        // dropped, '1' and '2' are kept, and 153 ends the read, so '3' and the zero padding are
        // never reached.
        byte[] bytes = new byte[28];
        new byte[] { (byte)'9', (byte)'9', (byte)'9', (byte)'9', (byte)'0', 200, (byte)'1', 127, (byte)'2', 153, (byte)'3' }.CopyTo(bytes, 0);
        Assert.Equal("012", DataValidation.convertByteArrToCallNumString(bytes));
    }
}
