<%@ Application Inherits="TelerikEditDoubleEntry.MvcApplication" Language="C#" %>
