/* Sends the pages' requests through a small pool: at most WebRequestPool.size at a time, the others wait in order. */
var WebRequestPool = {
    size: 2,
    running: 0,
    queue: [],

    add: function (method, url, body, callback) {
        this.queue.push({ method: method, url: url, body: body, callback: callback });
        this.next();
    },

    next: function () {
        while (this.running < this.size && this.queue.length > 0) {
            var request = this.queue.shift();
            this.running++;
            this.start(request);
        }
    },

    start: function (request) {
        RequestBase.send(request.method, request.url, request.body, function (xhr) {
            WebRequestPool.running--;
            try {
                request.callback(xhr);
            } finally {
                WebRequestPool.next();
            }
        });
    }
};
