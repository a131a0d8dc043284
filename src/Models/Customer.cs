/*
 * Holds a customer's details as settable properties; Termin, EditedDt and esType are nullable, so
 * unlike Id they can stay null when no value is supplied.
 */
using System;


namespace rensanor.Models
{
    public class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Vat { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Sign { get; set; }
        public string Email { get; set; }
        public string Contract { get; set; }
        public int? Termin { get; set; }
        public DateTime? EditedDt { get; set; }
        public int? esType { get; set; }
        public string Group { get; set; }
    }
}
