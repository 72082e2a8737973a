/*
 * Builds a configuration with general settings and two attendees, serializes it with
 * XmlSerializer, checks element names in the XML by XPath, then deserializes the same text and
 * compares the values. The XPath checks pin the element names, which differ in case from the field
 * names, so renaming an element fails here even if the round trip still works.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using TKAdapterPC;
using Xunit;

public class ConfigurationTests
{
    [Fact]
    public void ConfigurationIsWrittenAndReadBackWithItsElementNames()
    {
        var conf = new TkConfiguration
        {
            generalConf = new GeneralConf { maxCallTime = 120, callRedirectTime = 30, delayToTakeCall = 5, statusByteGenTK = 3 },
            attendees = new AttendeeList()
        };
        conf.attendees.Items.Add(new Attendee(1, "Door", "0123 456", "", "1.23", "08:00", "17:00", 1));
        conf.attendees.Items.Add(new Attendee(2, "Gate", "*#789", "555", "0.255", "", "", 0));

        var serializer = new XmlSerializer(typeof(TkConfiguration));
        var writer = new StringWriter();
        serializer.Serialize(writer, conf);

        var xml = new XmlDocument();
        xml.LoadXml(writer.ToString());
        Assert.Equal(2, xml.SelectNodes("/TkConfiguration/Attendees/Attendee").Count);
        // XPath positions count from 1, so Attendee[2] is the second attendee added, "Gate".
        Assert.Equal("Gate", xml.SelectSingleNode("/TkConfiguration/Attendees/Attendee[2]/AttDiscriptor").InnerText);
        Assert.Equal("30", xml.SelectSingleNode("/TkConfiguration/GeneralConf/CallRedirectTime").InnerText);

        var read = (TkConfiguration)serializer.Deserialize(new StringReader(writer.ToString()));
        Assert.Equal(120, read.generalConf.maxCallTime);
        Assert.Equal(3, read.generalConf.statusByteGenTK);
        Assert.Equal(2, read.attendees.Items.Count);
        Attendee first = read.attendees.Items[0];
        // index and statusByte are boxed as ushort because object equality also compares types, so
        // a boxed int 1 would not equal them.
        Assert.Equal(new object[] { (ushort)1, "Door", "0123 456", "", "1.23", "08:00", "17:00", (ushort)1 },
                     new object[] { first.index, first.attDiscriptor, first.callNumber1, first.callNumber2, first.busAddress, first.forwardTimeFrom, first.forwardTimeTo, first.statusByte });
        Assert.Equal("*#789", read.attendees.Items[1].callNumber1);
    }
}
