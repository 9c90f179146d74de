// Stand-in for the third-party rich-text editor xhEditor (a jQuery plugin), which no package
// registry serves. Written from how the pages call it; only this exists here:
// $(selector).xheditor(options) with upImgUrl/upImgExt, upLinkUrl/upLinkExt, upFlashUrl/upFlashExt,
// upMediaUrl/upMediaExt and shortcuts {'ctrl+enter': fn}. The textarea stays the editing area
// (so .val() and the form post keep working); each upload button posts the picked file as
// "filedata" to the URL whose extension list holds the file's extension and inserts the answer.
(function ($) {
    var kinds = [["Img", "图片"], ["Link", "附件"], ["Flash", "Flash"], ["Media", "视频"]];

    function insert(ta, html) {
        var v = ta.value, s = ta.selectionStart, e = ta.selectionEnd;
        if (typeof s != "number") s = e = v.length;
        ta.value = v.substring(0, s) + html + v.substring(e);
        ta.selectionStart = ta.selectionEnd = s + html.length;
    }

    function upload(ta, opt, file) {
        var ext = file.name.substring(file.name.lastIndexOf(".") + 1).toLowerCase(), kind = null;
        $.each(kinds, function (i, k) {
            if (!kind && opt["up" + k[0] + "Url"] && ("," + opt["up" + k[0] + "Ext"] + ",").indexOf("," + ext + ",") >= 0) kind = k[0];
        });
        if (!kind) { alert("不支持的文件类型：" + ext); return; }
        var data = new FormData();
        data.append("filedata", file);
        $.ajax({ url: opt["up" + kind + "Url"], type: "POST", data: data, processData: false, contentType: false, dataType: "text" })
            .done(function (text) {
                var r; // the endpoint answers {'err':'','msg':...}, which is not strict JSON
                try { r = (new Function("return (" + text + ");"))(); } catch (e) { alert("上传失败"); return; }
                if (r.err) { alert(r.err); return; }
                var url = String(typeof r.msg == "string" ? r.msg : r.msg.url).replace(/^!/, "");
                if (kind == "Img") insert(ta, '<img src="' + url + '" />');
                else if (kind == "Link") insert(ta, '<a href="' + url + '">' + $("<span>").text(file.name).html() + "</a>");
                else insert(ta, '<embed src="' + url + '" />');
            })
            .fail(function (xhr) { alert("上传失败：" + xhr.status); });
    }

    $.fn.xheditor = function (opt) {
        opt = opt || {};
        return this.each(function () {
            var ta = this, $ta = $(ta), shortcuts = opt.shortcuts || {};
            if ($ta.data("xheditor")) return; // pageInit may run again on the same textarea
            $ta.data("xheditor", true);
            var bar = $('<div class="xheditor-bar"></div>').insertBefore(ta);
            $.each(kinds, function (i, k) {
                if (!opt["up" + k[0] + "Url"]) return;
                var pick = $('<input type="file" style="display:none" />').attr("accept", "." + opt["up" + k[0] + "Ext"].split(",").join(",."));
                pick.on("change", function () { if (this.files.length) upload(ta, opt, this.files[0]); this.value = ""; });
                $('<input type="button" />').val("上传" + k[1]).on("click", function () { pick.click(); }).appendTo(bar);
                bar.append(pick);
            });
            $ta.on("keydown", function (e) {
                if (e.ctrlKey && e.keyCode == 13 && shortcuts["ctrl+enter"]) { e.preventDefault(); shortcuts["ctrl+enter"](); }
            });
        });
    };
})(jQuery);
