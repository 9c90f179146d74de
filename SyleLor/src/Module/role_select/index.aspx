<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Module.role_select.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>选择角色</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="Repeater1" runat="server">
            <ItemTemplate>
                <label><input type="checkbox" name="role" id="role_<%# Eval("RoleId") %>" value="<%# Eval("RoleId") %>" title="<%# Eval("RoleName") %>" /><%# Eval("RoleName") %></label><br />
            </ItemTemplate>
        </asp:Repeater>
        <input type="button" value="确定" onclick="SelectRole();" />
        <input type="button" value="取消" onclick="window.close();" />
    </form>
    <script type="text/javascript">
        var rolelist = new Array();
        <%= StrRoleList %>
        var toId = "<%= ViewState["ToId"] %>", toName = "<%= ViewState["ToName"] %>";
        // 已选角色打勾
        if (window.opener && toId) {
            var cur = "," + window.opener.document.getElementById(toId).value;
            for (var i = 0; i < rolelist.length; i++)
                if (cur.indexOf("," + rolelist[i] + ",") >= 0) document.getElementById("role_" + rolelist[i]).checked = true;
        }
        // 角色Id写成 "1,3," 的形式, 名称写成 "甲,乙,"
        function SelectRole() {
            var ids = "", names = "";
            for (var i = 0; i < rolelist.length; i++) {
                var cb = document.getElementById("role_" + rolelist[i]);
                if (cb.checked) { ids += cb.value + ","; names += cb.title + ","; }
            }
            window.opener.document.getElementById(toId).value = ids;
            window.opener.document.getElementById(toName).value = names;
            window.close();
        }
    </script>
</body>
</html>
