/*
 * Serves one customer's order grid. Every action takes custID and answers with only that
 * customer's orders from the session-held OrderRepository list, wrapped in a GridModel. Inserts
 * and updates bind posted values onto an Order first; deletes need only the order ID.
 */
using System.Linq;
using System.Web.Mvc;

using TelerikEditDoubleEntry.Models;
using Telerik.Web.Mvc;

namespace TelerikEditDoubleEntry.Controllers
{
    public class OrderController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Welcome to ASP.NET MVC!";

            return View();
        }

        [OutputCache(Duration = 0)]
        [GridAction]
        public ActionResult Select(int custID)
        {
            return View(PopulateOrders(custID));
        }

        [GridAction]
        [OutputCache(Duration = 0)]
        [HttpPost]
        public ActionResult Insert(int custID)
        {
            // CustomerID is set before binding, so the order joins the requesting customer's grid
            // unless a posted CustomerID value replaces it.
            var ord = new Order{CustomerID = custID};

            if (TryUpdateModel(ord))
            {
                var repo = new OrderRepository();
                repo.Insert(ord);
            }

            return View(PopulateOrders(custID));
        }

        [HttpPost]
        [GridAction]
        [OutputCache(Duration = 0)]
        public ActionResult Update(int custID, int id)
        {
            // Only Description is copied on update, so OrderID selects the stored order to change.
            var ord = new Order { CustomerID = custID, OrderID = id};

            if (TryUpdateModel(ord))
            {
                var repo = new OrderRepository();
                repo.Update(ord);
            }

            return View(PopulateOrders(custID));
        }

        [OutputCache(Duration = 0)]
        [HttpPost]
        [GridAction]
        public ActionResult Delete(int id, int custID)
        {
            var repo = new OrderRepository();
            repo.Delete(id);

            return View(PopulateOrders(custID));
        }

        private GridModel PopulateOrders(int custID)
        {
            var repo = new OrderRepository();
            return new GridModel(repo.All(custID));
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
