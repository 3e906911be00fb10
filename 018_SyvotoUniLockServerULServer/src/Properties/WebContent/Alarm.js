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
        // The DAS's own values are its direct children; DoorInfos holds its doors' values.
        var value = function (name) {
            var children = Utils.children(das);
            for (var i = 0; i < children.length; i++) if (children[i].nodeName === name) return children[i].textContent;
            return '';
        };
        var id = encodeURIComponent(value('ID'));
        var button = function (possible, operation, text) {
            return value(possible) === 'true'
                ? '<button type="button" onclick="Alarm.operate(\'' + id + '\', \'' + operation + '\')">' + text + '</button> '
                : '';
        };
        var yesNo = function (name) { return value(name) === 'true' ? 'Ja' : 'Nej'; };
        var status = Utils.children(das).filter(function (c) { return c.nodeName === 'Status'; })[0];
        return '<tr><td>' + Utils.ledImage(Utils.xmlValue(status, 'Color')) + '</td>' +
            '<td>' + Utils.escapeHtml(value('Name')) + '</td><td>' + Utils.escapeHtml(value('ID')) + '</td>' +
            '<td>' + Utils.escapeHtml(status ? (Utils.xmlValue(status, 'Description') || status.textContent) : '') + '</td>' +
            '<td>' + Utils.escapeHtml(value('Persons')) + '</td><td>' + yesNo('DASArmed') + '</td><td>' + yesNo('AlarmArmed') + '</td>' +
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
