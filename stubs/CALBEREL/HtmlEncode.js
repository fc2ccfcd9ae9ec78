// Stand-in for the maker's framework script HtmlEncode.js: replaces < and > in a text box before
// the form is posted (the server control turns them back).
function TextBox_HtmlEncode(id) {
    var textBox = document.getElementById(id);
    if (textBox) {
        textBox.value = textBox.value.replace(/</g, "\u2039").replace(/>/g, "\u203A");
    }
}
if (typeof (Sys) !== "undefined") { Sys.Application.notifyScriptLoaded(); }
