// 表单验证: 控件的 title 写成 "名称~规则!", 规则为空表示必填(下拉框选在 "0" 上也算未填), 含 int 表示只能填数字
function checkForm(form) {
    for (var i = 0; i < form.elements.length; i++) {
        var el = form.elements[i];
        var m = /^(.*)~(.*)!$/.exec(el.title || "");
        if (!m) continue;
        var v = el.value.replace(/^\s+|\s+$/g, "");
        if (v == "" || (el.tagName == "SELECT" && v == "0")) { alert(m[1] + "不能为空！"); el.focus(); return false; }
        if (m[2].indexOf("int") >= 0 && !/^\d+$/.test(v)) { alert(m[1] + "只能填写数字！"); el.focus(); return false; }
        if (m[2].indexOf("noChinese") >= 0 && /[\u4e00-\u9fa5]/.test(v)) { alert(m[1] + "不能含有中文！"); el.focus(); return false; }
    }
    return true;
}
