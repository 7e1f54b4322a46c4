// Drop-down keyboard search: the keys typed within a second select the first option whose text
// starts with them.
var lgb__DropDownSearch = "";
var lgb__DropDownTime = 0;
function lgb__DropDownKeyPress(e)
{
    e = e || window.event;
    var list = e.target || e.srcElement;
    var now = new Date().getTime();
    if (now - lgb__DropDownTime > 1000) lgb__DropDownSearch = "";
    lgb__DropDownTime = now;
    lgb__DropDownSearch += String.fromCharCode(e.charCode || e.keyCode).toLowerCase();
    for (var i = 0; i < list.options.length; i++)
    {
        if (list.options[i].text.toLowerCase().indexOf(lgb__DropDownSearch) == 0)
        {
            list.selectedIndex = i;
            break;
        }
    }
    if (e.preventDefault) e.preventDefault();
    return false;
}
function lgb__DropDownListInit()
{
    var lists = document.getElementsByTagName("select");
    for (var i = 0; i < lists.length; i++) lists[i].onkeypress = lgb__DropDownKeyPress;
}
if (window.addEventListener) window.addEventListener("load", lgb__DropDownListInit, false);
else window.attachEvent("onload", lgb__DropDownListInit);
