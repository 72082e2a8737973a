/*
 * Defines the object tree that XmlSerializer reads from and writes to a TkConfiguration XML
 * document. The root holds a GeneralConf element with four 16-bit settings and an Attendees
 * element that lists Attendee entries. XML names come from the attribute strings, not from the
 * member names, so editing an attribute string changes the file format.
 */
using System.Collections.Generic;
using System.Xml.Serialization;




namespace TKAdapterPC
{
    [XmlRoot("TkConfiguration")]
    public class TkConfiguration
    {
        [XmlElement("GeneralConf")]
        public GeneralConf generalConf;

        [XmlElement("Attendees")]
        public AttendeeList attendees;
    }


    [XmlType("GeneralConf")]
    public class GeneralConf
    {
        [XmlElement("MaxCallTime")]
        public ushort maxCallTime { get; set; }

        [XmlElement("CallRedirectTime")]
        public ushort callRedirectTime { get; set; }
        
        [XmlElement("DelayToTakeCall")]
        public ushort delayToTakeCall { get; set; }

        [XmlElement("StatusByteGenTK")]
        public ushort statusByteGenTK { get; set; }


    }


    [XmlType(TypeName = "Attendees")]
    public class AttendeeList
    {
        public AttendeeList()
        {
            // Creating the list here lets a new AttendeeList serialize as an empty Attendees
            // element, and callers can add items without checking for null.
            Items = new List<Attendee>();
        }

        /// <summary>
        /// XmlElement on a list rather than XmlArray places each Attendee directly inside Attendees
        /// with no extra wrapper element.
        /// </summary>
        [XmlElement("Attendee")]
        public List<Attendee> Items { get; set; }
    }





    [XmlType("Attendee")]
    public class Attendee
    {
        [XmlElement("AttIndex")]
        public ushort index { get; set; }

        [XmlElement("AttDiscriptor")]
        public string attDiscriptor { get; set; }

        [XmlElement("CallNumber1")]
        public string callNumber1 { get; set; }

        [XmlElement("CallNumber2")]
        public string callNumber2 { get; set; }

        [XmlElement("BusAddress")]
        public string busAddress { get; set; }

        [XmlElement("ForwardTimeFrom")]
        public string forwardTimeFrom { get; set; }

        [XmlElement("ForwardTimeTo")]
        public string forwardTimeTo { get; set; }

        [XmlElement("StatusByte")]
        public ushort statusByte { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It fills fixed defaults and leaves
        /// both call numbers and the bus address null; any element missing from the XML keeps its
        /// default.
        /// </summary>
        public Attendee() : this(186, "", null, null, null, "", "", 0)
        { }

        public Attendee(ushort index,  string attDiscriptor, string callNumber1, string callNumber2, string busAddress, string forwardTimeFrom, string forwardTimeTo, ushort statusByte)
        {
            this.index = index;
            this.attDiscriptor = attDiscriptor;
            this.callNumber1 = callNumber1;
            this.callNumber2 = callNumber2;
            this.busAddress = busAddress;
            this.forwardTimeFrom = forwardTimeFrom;
            this.forwardTimeTo = forwardTimeTo;
            this.statusByte = statusByte;
        }

       
    }

}
