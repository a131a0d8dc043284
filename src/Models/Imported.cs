/*
 * Describes the XML layout read by XmlSerializer: a root element holding repeated dokumentas
 * elements, each carrying many string fields plus repeated eilute line elements mapped to Eilute.
 * Every scalar value is kept as raw text, and an element absent from the input leaves its property
 * null. Deserializing a whole file starts from Root, which reaches each Dokumentas and then each
 * Eilute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace rensanor.Models
{
    /// <summary>
    /// The XmlRoot name applies only when a Dokumentas is serialized on its own; inside Root, the
    /// element name comes from the XmlElement attribute on Root.Dokumentas.
    /// </summary>
    [XmlRoot(ElementName = "dokumentas")]
    public class Dokumentas
    {
        [XmlElement(ElementName = "pirkejas")]
        public string Pirkejas { get; set; }
        [XmlElement(ElementName = "data")]
        public string Data { get; set; }
        [XmlElement(ElementName = "dok_suma")]
        public string Dok_suma { get; set; }
        [XmlElement(ElementName = "dok_num")]
        public string Dok_num { get; set; }
        [XmlElement(ElementName = "apmok_iki")]
        public string Apmok_iki { get; set; }
        [XmlElement(ElementName = "pvm_suma")]
        public string Pvm_suma { get; set; }
        [XmlElement(ElementName = "bepvm_suma")]
        public string Bepvm_suma { get; set; }
        [XmlElement(ElementName = "savikaina")]
        public string Savikaina { get; set; }
        [XmlElement(ElementName = "im_kodas")]
        public string Im_kodas { get; set; }
        [XmlElement(ElementName = "pvm_kodas")]
        public string Pvm_kodas { get; set; }
        [XmlElement(ElementName = "grupe")]
        public string Grupe { get; set; }
        [XmlElement(ElementName = "salis")]
        public string Salis { get; set; }
        [XmlElement(ElementName = "adresas")]
        public string Adresas { get; set; }
        [XmlElement(ElementName = "miestas")]
        public string Miestas { get; set; }
        [XmlElement(ElementName = "email")]
        public string Email { get; set; }
        [XmlElement(ElementName = "estipas")]
        public string Estipas { get; set; }
        [XmlElement(ElementName = "kl_kodas")]
        public string Kl_kodas { get; set; }
        [XmlElement(ElementName = "sask_pajamos")]
        public string Sask_pajamos { get; set; }
        [XmlElement(ElementName = "sask_pirkskol")]
        public string Sask_pirkskol { get; set; }
        [XmlElement(ElementName = "sask_moketpvm")]
        public string Sask_moketpvm { get; set; }
        [XmlElement(ElementName = "israse_asmuo")]
        public string Israse_asmuo { get; set; }
        [XmlElement(ElementName = "israse_pareigos")]
        public string Israse_pareigos { get; set; }
        [XmlElement(ElementName = "pastaba")]
        public string Pastaba { get; set; }
        [XmlElement(ElementName = "isaf")]
        public string Isaf { get; set; }
        [XmlElement(ElementName = "uzsaknr")]
        public string Uzsaknr { get; set; }
        [XmlElement(ElementName = "projektas")]
        public string Projektas { get; set; }
        [XmlElement(ElementName = "oper_apras")]
        public string Oper_apras { get; set; }
        [XmlElement(ElementName = "intrs_eusalis")]
        public string Intrs_eusalis { get; set; }
        [XmlElement(ElementName = "intrs_apskritis")]
        public string Intrs_apskritis { get; set; }
        [XmlElement(ElementName = "intrs_sandoris")]
        public string Intrs_sandoris { get; set; }
        [XmlElement(ElementName = "intrs_pristsal")]
        public string Intrs_pristsal { get; set; }
        [XmlElement(ElementName = "intrs_transprusis")]
        public string Intrs_transprusis { get; set; }
        [XmlElement(ElementName = "orig_nuoroda")]
        public string Orig_nuoroda { get; set; }
        /// <summary>
        /// XmlElement on a list, rather than XmlArray, means each eilute element sits directly
        /// under dokumentas with no wrapping element, and the list keeps the document order.
        /// </summary>
        [XmlElement(ElementName = "eilute")]
        public List<Eilute> Eilute { get; set; }


    }

    /// <summary>
    /// Entry type for a whole file: its root element holds zero or more dokumentas children.
    /// </summary>
    [XmlRoot(ElementName = "root")]
    public class Root
    {
        /// <summary>
        /// As with Eilute, the dokumentas elements appear as direct children of root with no
        /// wrapping element.
        /// </summary>
        [XmlElement(ElementName = "dokumentas")]
        public List<Dokumentas> Dokumentas { get; set; }
    }
}
