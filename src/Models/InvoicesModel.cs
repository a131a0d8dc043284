/*
 * Invoices holds one invoice with its company, customer and product lines. InvoicesView is a
 * flattened form with the invoice type and date as text and the customer's name and code.
 */
using System;
using System.Collections.Generic;


namespace rensanor.Models
{
    public class Invoices : ICloneable
    {
        public int Id { get; set; }
        public int InType { get; set; }
        public string InSeria { get; set; }
        public int InNr { get; set; }
        public DateTime InDate { get; set; }
        public DateTime? InTermin { get; set; }
        public decimal Sum { get; set; }
        public decimal? Vat { get; set; }
        public decimal? SumAndVat { get; set; }
        public Company company { get; set; }
        public Customer customer { get; set; }
        public List<Servicep> productList { get; set; }
        public decimal? primeCost { get; set; }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the same company, customer and
        /// productList objects as the original, and editing a line item through either invoice
        /// changes both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class InvoicesView
    {
        public int Id { get; set; }
        public string InType { get; set; }
        public string InSeria { get; set; }
        public int InNr { get; set; }
        public string InDate { get; set; }
        public string custName { get; set; }
        public string Code { get; set; }
        public decimal Sum { get; set; }
        public decimal? Vat { get; set; }
        public decimal? SumAndVat { get; set; }

    }
}
