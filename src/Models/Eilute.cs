/*
 * Maps one eilute XML element for XmlSerializer, binding each property to the child element named
 * in its attribute; only Mok_kodas keeps a capital letter in its element name. Every value is read
 * as a string, so no number parsing happens during deserialization.
 */
using System.Xml.Serialization;
namespace rensanor.Models
{
    [XmlRoot(ElementName = "eilute")]
    public class Eilute
    {
        [XmlElement(ElementName = "kodas")]
        public string Kodas { get; set; }
        [XmlElement(ElementName = "pavadinimas")]
        public string Pavadinimas { get; set; }
        [XmlElement(ElementName = "matovnt")]
        public string Matovnt { get; set; }
        [XmlElement(ElementName = "kiekis")]
        public string Kiekis { get; set; }
        [XmlElement(ElementName = "kaina")]
        public string Kaina { get; set; }
        [XmlElement(ElementName = "pvmtar")]
        public string Pvmtar { get; set; }
        [XmlElement(ElementName = "Mok_kodas")]
        public string Mok_kodas { get; set; }
        [XmlElement(ElementName = "sask_pajamos")]
        public string Sask_pajamos { get; set; }
        [XmlElement(ElementName = "projektas")]
        public string Projektas { get; set; }

    }
}
