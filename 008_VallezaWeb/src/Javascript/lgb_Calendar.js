// Calendar: lgb__ShowCalendar(textBoxID) opens a month under the text box (in lgb__CalendarDiv
// from Calendar.htm); a day fills the box with yyyy-mm-dd and closes it.
function lgb__ShowCalendar(textBoxID, year, month)
{
    var box = document.getElementById(textBoxID);
    var div = document.getElementById("lgb__CalendarDiv");
    var today = new Date();
    if (year == null) { year = today.getFullYear(); month = today.getMonth(); }
    var first = new Date(year, month, 1).getDay();
    var days = new Date(year, month + 1, 0).getDate();
    var html = "<table><tr><td><a href=\"javascript:lgb__ShowCalendar('" + textBoxID + "'," + (month == 0 ? year - 1 : year) + "," + (month + 11) % 12 + ")\">&lt;</a></td>"
        + "<td colspan=\"5\">" + year + "-" + (month + 1) + "</td>"
        + "<td><a href=\"javascript:lgb__ShowCalendar('" + textBoxID + "'," + (month == 11 ? year + 1 : year) + "," + (month + 1) % 12 + ")\">&gt;</a></td></tr><tr>";
    for (var i = 0; i < first; i++) html += "<td></td>";
    for (var d = 1; d <= days; d++)
    {
        if ((first + d - 1) % 7 == 0 && d > 1) html += "</tr><tr>";
        html += "<td><a href=\"javascript:lgb__PickDate('" + textBoxID + "'," + year + "," + (month + 1) + "," + d + ")\">" + d + "</a></td>";
    }
    div.innerHTML = html + "</tr></table>";
    div.style.left = box.offsetLeft + "px";
    div.style.top = (box.offsetTop + box.offsetHeight) + "px";
    div.style.display = "";
}
function lgb__PickDate(textBoxID, year, month, day)
{
    document.getElementById(textBoxID).value = year + "-" + (month < 10 ? "0" : "") + month + "-" + (day < 10 ? "0" : "") + day;
    document.getElementById("lgb__CalendarDiv").style.display = "none";
}
