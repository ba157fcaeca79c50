// Writes ../src/PyCode.cs and ../src/PyHash.cs, the pinyin table that Pinyin reads, for the
// GB2312 characters, one reading each (the first one of the npm package pinyin's dictionary):
//   cd /tmp && npm install pinyin@4.0.0 && NODE_PATH=/tmp/node_modules node <this file>
const pinyin = require("pinyin").default, fs = require("fs"), path = require("path");
const gbk = new TextDecoder("gbk"), byPy = {};
for (let a = 0xB0; a <= 0xF7; a++)
    for (let b = 0xA1; b <= 0xFE; b++) {
        if (a == 0xD7 && b > 0xF9) continue; // D7FA-D7FE hold no character
        const c = gbk.decode(Uint8Array.from([a, b]));
        const py = pinyin(c, { style: pinyin.STYLE_NORMAL })[0][0].replace(/ü/g, "v");
        if (!/^[a-z]{1,6}$/.test(py)) throw new Error(c + " " + py);
        (byPy[py] = byPy[py] || []).push(c);
    }
const names = Object.keys(byPy).sort(), n = names.length;
const buckets = names.map(() => new Set());
names.forEach((py, i) => byPy[py].forEach(c => buckets[c.charCodeAt(0) % n].add(i)));
const src = path.join(__dirname, "../src/"), head = "namespace Common\n{\n    public static class ";
fs.writeFileSync(src + "PyCode.cs", head + "PyCode\n    {\n        public static string[] codes = new string[]\n        {\n" +
    names.map(py => '            "' + py.padEnd(6) + ":" + byPy[py].join("") + '",').join("\n") + "\n        };\n    }\n}\n");
fs.writeFileSync(src + "PyHash.cs", head + "PyHash\n    {\n        public static short[][] hashes = new short[][]\n        {\n" +
    buckets.map(s => "            new short[] { " + [...s].sort((x, y) => x - y).join(",") + " },").join("\n") + "\n        };\n    }\n}\n");
