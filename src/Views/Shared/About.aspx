<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>About</title></head>
<body>
    <h2>About</h2>
    <p>Customers and their orders, kept for each browser session.</p>
    <p><a href="<%: Url.Action("Index") %>">Back</a></p>
</body>
</html>
