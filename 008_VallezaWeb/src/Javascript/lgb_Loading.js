// Loading notice: fills the lgb__LoadingDiv written before this script; lgb__HideWait hides it.
var lgb__LoadingMessage = "__lgbMsgInfo";
if (lgb__LoadingMessage == "__lgb" + "MsgInfo") lgb__LoadingMessage = "Loading...";
document.getElementById("lgb__LoadingDiv").innerHTML = lgb__LoadingMessage;
function lgb__HideWait()
{
    var e = document.getElementById("lgb__LoadingDiv");
    if (e != null) e.style.display = "none";
}
