// Stand-in for the trading site's order-entry form, which is not part of this project: it shows
// in a box on the page what a Trigger link handed it, and returns false.
function PopulateScripInOE() {
    var box = document.getElementById('oeStub');
    if (!box) {
        box = document.body.appendChild(document.createElement('pre'));
        box.id = 'oeStub';
    }
    box.textContent = 'PopulateScripInOE(' + Array.prototype.join.call(arguments, ', ') + ')';
    return false;
}
