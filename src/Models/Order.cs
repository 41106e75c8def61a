/*
 * Order record; CustomerID links it to a customer's ID.
 */
using System;
using System.Web;

namespace TelerikEditDoubleEntry.Models
{
    public class Order
    {
        public Int32 OrderID { get; set; }
        public String Description { get; set; }
        public Int32 CustomerID { get; set; }
    }
}
