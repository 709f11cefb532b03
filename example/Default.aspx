<%@ Page Language="C#" %>
<%@ Import Namespace="Dralazo.Growler" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod == "POST")
        {
            var message = Request.Form["message"];

            switch (Request.Form["type"])
            {
                case "warning":
                    GrowlSystem.Growl(new WarningGrowl(message));
                    break;
                case "error":
                    GrowlSystem.Growl(new ErrorGrowl(message));
                    break;
                default:
                    GrowlSystem.Growl(new InfoGrowl(message));
                    break;
            }

            Response.Redirect("Default.aspx");
        }
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Growler example</title></head>
<body>
<%
    if (GrowlSystem.HasGrowls())
    {
        foreach (var growl in GrowlSystem.Growls)
        {
            Response.Write("<p class=\"" + growl.TypeName + "\">" + HttpUtility.HtmlEncode(growl.Message) + "</p>");
        }
    }
%>
<form method="post">
    <select name="type">
        <option value="info">info</option>
        <option value="warning">warning</option>
        <option value="error">error</option>
    </select>
    <input type="text" name="message" />
    <input type="submit" value="Growl" />
</form>
</body>
</html>
