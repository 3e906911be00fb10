/* Refreshes a live page (home, controller overview, alarm) every few seconds while it is shown; showing another page stops it. */
var StatusUpdater = {
    interval: 5000,
    timer: null,

    start: function (update) {
        this.stop();
        update();
        this.timer = window.setInterval(update, this.interval);
    },

    stop: function () {
        if (this.timer !== null) window.clearInterval(this.timer);
        this.timer = null;
    }
};
