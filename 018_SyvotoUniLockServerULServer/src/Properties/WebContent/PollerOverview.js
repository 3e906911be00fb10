/*
 * The controller overview: the poller's state (Status/Poller) and every door with its online
 * status, lock and open state and locality (Status/Doors), refreshed while shown. "Åbn" unlocks a
 * door (PUT Operations/Doors/<ID>/Unlock).
 */
var PollerOverview = {
    update: function () {
        WebserviceRequest.get('/Status/Poller', function (xml, error) {
            if (error) { Utils.showError(error); return; }
            var yes = function (name) { return Utils.xmlValue(xml, name) === 'true'; };
            document.getElementById('PollingActive').textContent = yes('PollingActive') ? 'aktiv' : 'stoppet';
            document.getElementById('DemoMode').textContent = yes('DemoMode') ? '(demo)' : '';
            document.getElementById('LicenseName').textContent = Utils.xmlValue(xml, 'LicenseName');
        });
        WebserviceRequest.get('/Status/Doors', function (xml, error) {
            var rows = document.getElementById('DoorRows');
            if (!rows) return;
            if (error) { Utils.showError(error); return; }
            var html = '';
            var doors = Utils.children(xml.documentElement);
            for (var i = 0; i < doors.length; i++) {
                html += PollerOverview.row(doors[i]);
            }
            rows.innerHTML = html || '<tr><td colspan="8">Ingen døre</td></tr>';
        });
    },

    row: function (door) {
        var id = Utils.xmlValue(door, 'ID');
        var status = door.getElementsByTagName('Status')[0];
        var state = door.getElementsByTagName('DoorState')[0];
        var locality = door.getElementsByTagName('LocalityInfo')[0];
        var yesNo = function (node, name) { return Utils.xmlValue(node, name) === 'true' ? 'Ja' : 'Nej'; };
        return '<tr><td>' + Utils.ledImage(Utils.xmlValue(status, 'Color')) + '</td>' +
            '<td>' + Utils.escapeHtml(Utils.xmlValue(door, 'Name')) + '</td>' +
            '<td>' + Utils.escapeHtml(id) + '</td>' +
            '<td>' + Utils.escapeHtml(Utils.xmlValue(status, 'Description') || Utils.xmlValue(status, 'State')) + '</td>' +
            '<td>' + yesNo(state, 'Locked') + '</td><td>' + yesNo(state, 'Open') + '</td>' +
            '<td>' + Utils.escapeHtml(Utils.xmlValue(locality, 'Name')) + '</td>' +
            '<td><button type="button" onclick="PollerOverview.unlock(\'' + encodeURIComponent(id) + '\')">Åbn</button></td></tr>';
    },

    unlock: function (id) {
        WebserviceRequest.put('/Operations/Doors/' + id + '/Unlock', function (xml, error) {
            Utils.showError(error);
        });
    }
};

StatusUpdater.start(PollerOverview.update);
