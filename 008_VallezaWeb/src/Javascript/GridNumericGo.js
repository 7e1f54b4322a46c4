// Key filter: only the digits 0-9 may be typed.
function ValidateNumeric(e)
{
    e = e || window.event;
    var k = e.keyCode || e.which;
    var ok = k >= 48 && k <= 57;
    if (!ok && e.preventDefault) e.preventDefault();
    e.returnValue = ok;
    return ok;
}
