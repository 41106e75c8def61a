/*
 * Defines Customer and a repository that keeps all customers in one list in the user's session,
 * created on first use. Every instance reads that same list, so changes last across requests for
 * that session only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TelerikEditDoubleEntry.Models
{
    public class Customer
    {
        public Int32 ID { get; set; }
        public String Name { get; set; }
    }

    public class CustomerRepository
    {
        private List<Customer> Customers
        {
            // keep a Customer list in the server Session
            get
            {
                // Needs a current HTTP request with session state enabled.
                var session = HttpContext.Current.Session;

                if (session["Customers"] == null)
                {
                    session["Customers"] = new List<Customer>();
                }

                return (List<Customer>)session["Customers"];
            }
        }

        public List<Customer> All()
        {
            // Hands back the stored list itself, not a copy.
            return Customers;
        }

        public void Insert(Customer cust)
        {
            if (Customers.Count > 0)
            {
                // New ID is the highest present plus one: IDs 1 and 3 give 4.
                cust.ID = Customers.Select(c => c.ID).Max() + 1;
            }
            else
            {
                cust.ID = 1;
            }
            Customers.Add(cust);
        }

        public void Update(Customer cust)
        {
            var c = Customers.Find(p => p.ID == cust.ID);
            // Only Name is copied; the stored ID stays. An ID no longer in the list changes nothing.
            if (c != null)
            {
                c.Name = cust.Name;
            }
        }

        public void Delete(int id)
        {
            // Removes every match; an unknown ID changes nothing.
            Customers.RemoveAll(p => p.ID == id);
        }
    }
}
