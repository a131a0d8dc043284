/*
 * Holds one product or service line. Count, Price, VatPercent and Sum are separate settable
 * decimals, and nothing here computes Sum from Count and Price.
 */
using System;

namespace rensanor.Models
{
    public class Servicep
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
        public decimal Count { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal VatPercent { get; set; }
        public decimal Sum { get; set; }
        public DateTime? EditedDt { get; set; }
        public bool? IsService { get; set; }
        public string ProductCode { get; set; }
        public decimal primeCost { get; set; }
    }
}
