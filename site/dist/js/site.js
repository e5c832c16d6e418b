// The client functions the pages call: the alert texts the server hands over, the checks that use them, and the time picker.
var TA = { maxLengthMessage: '', dateAlerts: [] };

// Keeps the text of a textarea with a maxlength within it, with the page's alert.
function MaxLengthh(message) {
    TA.maxLengthMessage = message;
    $(document).on('input', 'textarea[maxlength]', function () {
        var max = parseInt($(this).attr('maxlength'), 10);
        if (this.value.length > max) {
            this.value = this.value.substring(0, max);
            alert(TA.maxLengthMessage + max);
        }
    });
}

function SetAlertMessages(enterDate, enterToDate, selectShiftDate) {
    TA.enterDate = enterDate;
    TA.enterToDate = enterToDate;
    TA.selectShiftDate = selectShiftDate;
}

// The date and time alerts, in the order the page hands them over.
function SetAlertCheckDate() {
    TA.dateAlerts = Array.prototype.slice.call(arguments);
}

// Refuses an empty shift date.
function CheckShiftDate(id) {
    if (document.getElementById(id).value.replace(/\s/g, '') === '') {
        alert(TA.selectShiftDate || 'Select the shift date');
        return false;
    }
    return true;
}

// Turns the text box into a time picker (HH:mm).
function DynamicDatePickerForTime(format, id) {
    var box = document.getElementById(id);
    if (box && box.type !== 'time') {
        box.type = 'time';
    }
    return true;
}
