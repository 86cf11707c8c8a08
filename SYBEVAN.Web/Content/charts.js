// The analytics charts (Views/Account: Ome, PieChart, DetailedAnalysisChart) drawn as tables with bars from the site's JSON.
function chartLoad(url, query, box, draw) {
    box.textContent = '';
    fetch(url + '?' + new URLSearchParams(query), { credentials: 'same-origin' })
        .then(function (response) { if (!response.ok) { throw response.status; } return response.json(); })
        .then(function (data) { draw(data, box); })
        .catch(function () { box.textContent = 'The chart could not be loaded.'; });
}

// rows[0] is the header; a cell { bar: width, text: value } is a bar followed by its value
function chartTable(box, rows) {
    var table = document.createElement('table');
    rows.forEach(function (row, i) {
        var tr = table.insertRow();
        row.forEach(function (value) {
            var cell = document.createElement(i ? 'td' : 'th');
            if (value != null && value.bar != null) {
                var bar = document.createElement('span');
                bar.className = 'bar';
                bar.style.width = value.bar + 'px';
                cell.appendChild(bar);
                value = ' ' + value.text;
            }
            cell.appendChild(document.createTextNode(value == null ? '' : value));
            tr.appendChild(cell);
        });
    });
    box.appendChild(table);
}

function chartText(box, text, tag) {
    var element = document.createElement(tag || 'p');
    element.textContent = text;
    box.appendChild(element);
}

function chartChecked(className) {
    return [].filter.call(document.getElementsByClassName(className), function (box) { return box.checked; })
        .map(function (box) { return box.value; }).join(',');
}
