// Length check: true while the text of the element fits in iLength characters
// (isContains true or 'True': the limit itself is allowed; otherwise it must stay below it).
function lgb__checkTextboxLength(eventCheckValueControlID, iLength, isContains)
{
    var e = document.getElementById(eventCheckValueControlID);
    if (e == null) return false;
    var inclusive = String(isContains).toLowerCase() == "true";
    var length = e.value.length;
    return inclusive ? length <= Number(iLength) : length < Number(iLength);
}
