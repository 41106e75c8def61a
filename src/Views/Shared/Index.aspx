<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Home</title></head>
<body>
    <h2><%: ViewBag.Message %></h2>
    <p><a href="<%: Url.Action("About") %>">About</a></p>

    <h3>Customers</h3>
    <table id="customers"></table>
    <input id="name" /> <button onclick="post('/Home/Insert', { Name: field('name') }, customers)">Add</button>

    <div id="orderGrid" hidden>
        <h3>Orders of customer <span id="custID"></span></h3>
        <table id="orders"></table>
        <input id="description" /> <button onclick="post('/Order/Insert' + query(), { Description: field('description') }, orders)">Add</button>
    </div>

    <script>
        // Each call posts form fields as the grid would, and redraws its table from the JSON list that comes back.
        function post(url, fields, draw) {
            fetch(url, { method: 'POST', body: new URLSearchParams(fields) })
                .then(function (response) { return response.json(); })
                .then(function (grid) { draw(grid.Data); });
        }

        function field(id) {
            return document.getElementById(id).value;
        }

        function query() {
            return '?custID=' + document.getElementById('custID').textContent;
        }

        function button(cell, text, click) {
            var b = cell.appendChild(document.createElement('button'));
            b.textContent = text;
            b.onclick = click;
        }

        // One row per item: its key, a field for the editable column, and save and delete buttons.
        function draw(id, rows, controller, query, key, column, redraw, extra) {
            var table = document.getElementById(id);
            table.innerHTML = '<tr><th>' + key + '</th><th>' + column + '</th><th></th></tr>';
            rows.forEach(function (row) {
                var tr = table.insertRow();
                tr.insertCell().textContent = row[key];
                var text = tr.insertCell().appendChild(document.createElement('input'));
                text.value = row[column];
                var cell = tr.insertCell();
                var suffix = '/' + row[key] + query;
                button(cell, 'Save', function () {
                    var fields = {};
                    fields[key] = row[key];
                    fields[column] = text.value;
                    post(controller + '/Update' + suffix, fields, redraw);
                });
                button(cell, 'Delete', function () { post(controller + '/Delete' + suffix, {}, redraw); });
                if (extra) extra(cell, row);
            });
        }

        function customers(rows) {
            draw('customers', rows, '/Home', '', 'ID', 'Name', customers, function (cell, row) {
                button(cell, 'Orders', function () {
                    document.getElementById('custID').textContent = row.ID;
                    document.getElementById('orderGrid').hidden = false;
                    post('/Order/Select' + query(), {}, orders);
                });
            });
        }

        function orders(rows) {
            draw('orders', rows, '/Order', query(), 'OrderID', 'Description', orders);
        }

        post('/Home/Select', {}, customers);
    </script>
</body>
</html>
