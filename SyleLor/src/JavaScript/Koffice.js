// 管理界面脚本: 菜单、框架跳转、对话框
var SysRoot = "/SyleLor_Manager/";

// 顶部菜单: 左框架显示该菜单的子菜单, 主框架打开该栏目
function OpenMenu(id, url) {
    top.frames["Ipanel"].location.href = SysRoot + "Ipanel/index.aspx?MenuId=" + id;
    top.frames["Main"].location.href = url + "/index.aspx";
}

// 左侧菜单: 主框架打开菜单代码所指的目录
function OpenUrl(code) {
    top.frames["Main"].location.href = SysRoot + code + "/index.aspx";
}

function OpenDialog(url, w, h) {
    window.open(url, "", "width=" + w + ",height=" + h + ",scrollbars=yes,resizable=yes");
}

// 展开或收起子菜单
function toggle(subId, titleId, show) {
    var s = document.getElementById(subId);
    s.style.display = (show || s.style.display == "none") ? "" : "none";
}

var selectedMenu = null;
function onSelect(id) {
    if (selectedMenu) document.getElementById(selectedMenu).className = "left_submenu";
    selectedMenu = id;
    document.getElementById(id).className = "left_submenu_on";
}

function onMouseover(id) {
    if (id != selectedMenu) document.getElementById(id).className = "left_submenu_over";
}

function onMouseout(id) {
    if (id != selectedMenu) document.getElementById(id).className = "left_submenu";
}

// 只允许输入数字
function IsDigit() {
    var k = window.event.keyCode;
    if (!((k >= 48 && k <= 57) || (k >= 96 && k <= 105) || k == 8 || k == 9 || k == 46 || (k >= 37 && k <= 40))) window.event.returnValue = false;
}

// 选项卡: 按钮 btn0..btn(n-1) 中点中的高亮, 并只显示对应的 desc0..desc(n-1); 给了 url 时在同级的 mainFrame 框架打开
function ClickBtn(td, n, url) {
    for (var i = 0; i < n; i++) {
        var b = document.getElementById("btn" + i), d = document.getElementById("desc" + i);
        if (b) b.className = (b == td) ? "ActiveBtn2" : "ActiveBtn1";
        if (d) d.style.display = (b == td) ? "" : "none";
    }
    if (url) parent.frames["mainFrame"].location.href = url;
}

// 关闭弹出窗口
function CloseWindow() {
    window.close();
}

// 在新窗口查看图片
function LightBox(url) {
    window.open(url);
}

// 导航: 外部链接不建栏目目录, 勾选"外部链接"时目录框不可填 (编辑页的勾选框不可改, 不处理)
function onClickOutLink() {
    var c = document.getElementById("chx_IsOutUrl"), d = document.getElementById("txt_MenuDiy");
    if (c && d && !c.disabled) d.disabled = c.checked;
}

// 子菜单列表: 删除菜单后回到所属主菜单的子菜单列表
function DelMenu(id, parentId) {
    location.href = "SubMenuList.aspx?MenuId=" + parentId + "&DelMenuId=" + id;
}

// 设置权限: 主菜单勾选框带动同名的子菜单勾选框
function check_all(cb, name) {
    var boxes = document.getElementsByName(name);
    for (var i = 0; i < boxes.length; i++) boxes[i].checked = cb.checked;
}

// 上传完成 (Module/Upload/index.aspx): 把文件路径写回表单的文本框 TextBoxId; 上传页在表单页的 iframe 里, 或由表单页弹出
function UpdateParentTxt(path) {
    var w = window.opener || parent;
    w.document.getElementById(TextBoxId).value = path;
    if (window.opener) window.close();
}

// 鼠标移到图标上时在旁边显示图片预览, 移开时隐藏
function ShowADPreview(html) {
    var d = document.getElementById("dHTMLADPreview"), e = window.event;
    if (!d) {
        d = document.createElement("div");
        d.id = "dHTMLADPreview";
        d.style.position = "absolute";
        document.body.appendChild(d);
    }
    d.innerHTML = html;
    if (e) { d.style.left = (e.pageX + 12) + "px"; d.style.top = (e.pageY + 12) + "px"; }
    d.style.display = "";
}

function hideTooltip(id) {
    var d = document.getElementById(id);
    if (d) d.style.display = "none";
}

// 生成页: 换栏目时提示正在读取该栏目的类别
function IntMsg() {
    window.status = "正在读取类别...";
}
