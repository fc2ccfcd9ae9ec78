// Client side of CtrlTemplateFunction: when another function mode is chosen, it shows or hides the
// other panel items and the inherit info, as CtrlTemplateFunction_AfterInitializeCtrl does on the server.
function TemplateFunctionGuiController(h1InfoId, pInfoId, radioButtonListId, radPanelBarId) {
    this.h1InfoId = h1InfoId;
    this.pInfoId = pInfoId;
    this.radioButtonListId = radioButtonListId;
    this.radPanelBarId = radPanelBarId;
}

TemplateFunctionGuiController.prototype.Start = function () {
    var controller = this;
    document.addEventListener("change", function (e) {
        var radioButtonList = document.getElementById(controller.radioButtonListId);
        if (radioButtonList && radioButtonList.contains(e.target)) {
            controller.Update(e.target.value);
        }
    });
};

TemplateFunctionGuiController.prototype.Update = function (value) {
    var radPanelBar = document.getElementById(this.radPanelBarId);
    var radioButtonList = document.getElementById(this.radioButtonListId);
    var h1Info = document.getElementById(this.h1InfoId);
    for (var i = 0; i < radPanelBar.children.length; i++) {
        if (!radPanelBar.children[i].contains(radioButtonList)) {
            radPanelBar.children[i].className = value === "ConfigGroupIndividual" ? "panelitem_visible" : "panelitem_hidden";
        }
    }
    if (h1Info && h1Info.innerHTML) {
        h1Info.style.display = value === "ConfigGroupInherit" ? "" : "none";
    }
};

if (typeof (Sys) !== "undefined") { Sys.Application.notifyScriptLoaded(); }
