using System;
using System.IO;
using System.Xml.Serialization;
using TKAdapterPC;

/// <summary>
/// Reads the TK configuration file named as the one argument, checks each attendee's call numbers
/// and bus address, and writes the configuration back to standard output.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var serializer = new XmlSerializer(typeof(TkConfiguration));
        TkConfiguration conf;
        using (var file = File.OpenRead(args[0]))
            conf = (TkConfiguration)serializer.Deserialize(file);

        foreach (Attendee att in conf.attendees.Items)
        {
            bool valid = DataValidation.validateTextAsTelefonNumber(att.callNumber1, 1, att.index, false)
                      & DataValidation.validateTextAsTelefonNumber(att.callNumber2, 2, att.index, true)
                      & DataValidation.validateTextAsBusaddress(att.busAddress, att.index);
            Console.WriteLine(att.index + " " + att.attDiscriptor + ": " + (valid ? "valid" : "invalid"));
        }

        serializer.Serialize(Console.Out, conf);
        Console.WriteLine();
    }
}
