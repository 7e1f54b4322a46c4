// Multi-upload: lgb__AddUpload adds one more file box to lgb__UploadList, lgb__RemoveUpload takes
// the last one away.
function lgb__AddUpload()
{
    var list = document.getElementById("lgb__UploadList");
    var box = document.createElement("input");
    box.type = "file";
    box.name = "lgb__Upload" + list.getElementsByTagName("input").length;
    var line = document.createElement("div");
    line.appendChild(box);
    list.appendChild(line);
}
function lgb__RemoveUpload()
{
    var list = document.getElementById("lgb__UploadList");
    if (list.childNodes.length > 1) list.removeChild(list.lastChild);
}
