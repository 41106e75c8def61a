/*
 * Serves the customer grid: each Select, Insert, Update and Delete action changes the session-held
 * customer list through CustomerRepository and then returns the whole list wrapped in a GridModel
 * for the grid to redraw. Because repositories read the same session list, creating a new one per
 * call shares state. Deleting a customer also clears that customer's orders in OrderRepository.
 */
using System.Linq;
using System.Web.Mvc;

using TelerikEditDoubleEntry.Models;
using Telerik.Web.Mvc;

namespace TelerikEditDoubleEntry.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Welcome to ASP.NET MVC!";

            return View();
        }

        /// <summary>
        /// A zero-length output cache means grid requests reach the action rather than a stored
        /// response.
        /// </summary>
        [OutputCache(Duration = 0)]
        [GridAction]
        public ActionResult Select()
        {
            return View(PopulateCustomers());
        }

        [GridAction]
        [OutputCache(Duration = 0)]
        [HttpPost]
        public ActionResult Insert()
        {
            var cust = new Customer();

            // Binds posted form values onto the new Customer; if binding fails nothing is stored,
            // but the grid still reloads.
            if (TryUpdateModel(cust))
            {
                var repo = new CustomerRepository();
                // The repository overwrites any posted ID with max plus one.
                repo.Insert(cust);
            }

            return View(PopulateCustomers());
        }

        [HttpPost]
        [GridAction]
        [OutputCache(Duration = 0)]
        public ActionResult Update()
        {
            var cust = new Customer();

            if (TryUpdateModel(cust))
            {
                var repo = new CustomerRepository();
                repo.Update(cust);
            }

            return View(PopulateCustomers());
        }

        [OutputCache(Duration = 0)]
        [HttpPost]
        [GridAction]
        public ActionResult Delete(int id)
        {
            var repo = new CustomerRepository();
            repo.Delete(id);

            // The customer's orders go too, so a customer that later gets the reused ID starts with none.
            var orders = new OrderRepository();
            // All returns a new filtered list, so removing orders from the session list while
            // looping does not disturb the loop.
            orders.All(id).ForEach(o => orders.Delete(o.OrderID));

            return View(PopulateCustomers());
        }

        private GridModel PopulateCustomers()
        {
            var repo = new CustomerRepository();
            return new GridModel(repo.All());
        }

        public ActionResult About()
        {
            return View();
        }
    }
}
