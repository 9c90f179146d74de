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
