/*
 * The alarm page: the DAS groups and the local DASs (Status/DASGroups) with their state, refreshed
 * while shown, and the buttons that arm, disarm or arm for a time (PUT Operations/Doors/<ID>/Arm,
 * /Unarm, /TimedArm?time=hh:mm) where the DAS allows it.
 */
var Alarm = {
    update: function () {
        WebserviceRequest.get('/Status/DASGroups', function (xml, error) {
            var rows = document.getElementById('DASRows');
            if (!rows) return;
            if (error) { Utils.showError(error); return; }
            var html = '';
            var lists = Utils.children(xml.documentElement);
            for (var i = 0; i < lists.length; i++) {
                var dass = Utils.children(lists[i]);
                for (var j = 0; j < dass.length; j++) {
                    if (dass[j].getElementsByTagName('ID').length) html += Alarm.row(dass[j]);
                }
            }
            rows.innerHTML = html || '<tr><td colspan="8">Ingen DAS</td></tr>';
        });
    },

    row: function (das) {
        // The DAS's own values are its direct children (Status, Persons, DASArmed and AlarmArmed
        // are value-text pairs); DoorInfos holds its doors' values.
        var child = function (name) {
            return Utils.children(das).filter(function (c) { return c.nodeName === name; })[0] || null;
        };
        var text = function (name) {
            var element = child(name);
            if (!element) return '';
            return element.getElementsByTagName('Text').length ? Utils.xmlValue(element, 'Text') : element.textContent;
        };
        var id = encodeURIComponent(text('ID'));
        var button = function (possible, operation, label) {
            return text(possible) === 'true'
                ? '<button type="button" onclick="Alarm.operate(\'' + id + '\', \'' + operation + '\')">' + label + '</button> '
                : '';
        };
        var cell = function (value) { return '<td>' + Utils.escapeHtml(value) + '</td>'; };
        return '<tr><td>' + Utils.ledImage(Utils.xmlValue(child('Status'), 'Color')) + '</td>' +
            cell(text('Name')) + cell(text('ID')) + cell(text('Status')) + cell(text('Persons')) +
            cell(text('DASArmed')) + cell(text('AlarmArmed')) +
            '<td>' + button('ArmPossible', 'Arm', 'Tilkobl') + button('DisarmPossible', 'Unarm', 'Frakobl') +
            button('ArmTimedPossible', 'TimedArm', 'Tilkobl i tid') + '</td></tr>';
    },

    operate: function (id, operation) {
        var url = '/Operations/Doors/' + id + '/' + operation;
        if (operation === 'TimedArm') {
            url += '?time=' + encodeURIComponent(document.getElementById('ArmTime').value);
        }
        WebserviceRequest.put(url, function (xml, error) {
            Utils.showError(error);
            Alarm.update();
        });
    }
};

StatusUpdater.start(Alarm.update);
