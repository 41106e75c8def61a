using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TelerikEditDoubleEntry.Models
{
    public class OrderRepository
    {
        private List<Order> Orders
        {
            // keep an Order list in the server Session
            get
            {
                var session = HttpContext.Current.Session;

                if (session["Orders"] == null)
                {
                    session["Orders"] = new List<Order>();
                }

                return (List<Order>)session["Orders"];
            }
        }

        /// <summary>
        /// ToList returns a new list, so changes to it leave the session list unchanged.
        /// </summary>
        public List<Order> All(int custID)
        {
            return Orders.Where(o => o.CustomerID == custID).ToList();
        }

        public void Insert(Order ord)
        {
            if (Orders.Count > 0)
            {
                // IDs count across all customers' orders: if customer A has 1 and 2, customer B's
                // next order gets 3.
                ord.OrderID = Orders.Select(o => o.OrderID).Max() + 1;
            }
            else
            {
                ord.OrderID = 1;
            }
            Orders.Add(ord);
        }

        public void Update(Order ord)
        {
            var o = Orders.Find(p => p.OrderID == ord.OrderID);
            // Only Description is copied; CustomerID and OrderID stay as stored. An ID no longer in the list changes nothing.
            if (o != null)
            {
                o.Description = ord.Description;
            }
        }

        public void Delete(int id)
        {
            Orders.RemoveAll(o => o.OrderID == id);
        }
    }
}
