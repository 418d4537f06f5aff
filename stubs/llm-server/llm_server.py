#!/usr/bin/env python3
"""Stand-in for a language-model server (no real LLM can be had here); not a model.

Speaks the OpenAI-compatible API on 127.0.0.1:
  GET  /v1/models             the model names given with --models
  POST /v1/chat/completions   a JSON answer that fits the request's schema (response_format
                              json_schema, or the first JSON schema written in the messages),
                              each value built from the request's own text: file names are
                              tidied, folders picked from the listed ones, summaries and
                              explanations are sentences taken from the input, links are the
                              URLs in the input; mirror lists swap 127.0.0.1 and localhost in
                              those URLs, so a local file server can play a mirror.
Usage: python3 llm_server.py PORT [--models a,b]
"""
import json
import os
import re
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit, urlunsplit

URL = re.compile(r"(?:(?:https?|ftps?)://|magnet:\?)[^\s\"'<>(){}\[\]]+", re.I)
WORD = re.compile(r"[A-Za-z0-9]{3,}")


def words(text):
    return {w.lower()[:4] for w in WORD.findall(text)}


def sentences(text):
    parts = re.split(r"(?<=[.!?])\s+|\n+", text)
    return [p.strip() for p in parts if len(p.strip()) > 2]


def schema_in(text):
    """The first JSON object in the text that looks like a schema."""
    dec = json.JSONDecoder()
    for m in re.finditer(r"\{", text):
        try:
            obj, _ = dec.raw_decode(text, m.start())
        except ValueError:
            continue
        if isinstance(obj, dict) and ("properties" in obj or obj.get("type") == "object"):
            return obj
    return None


def tidy_name(text):
    bare = URL.sub(" ", text)
    found = re.findall(r"([^\s/\\:\"']+)\.([A-Za-z][A-Za-z0-9]{0,5})\b", bare)
    if not found:
        found = [(os.path.splitext(p)[0], os.path.splitext(p)[1][1:] or "bin")
                 for p in (urlsplit(u).path.rsplit("/", 1)[-1] for u in URL.findall(text)) if p]
    if not found:
        return "download"
    stem, ext = found[0]
    tokens = [t for t in re.split(r"[\s_.+\-]+", unquote(stem)) if t]
    kept = [t for t in tokens if not re.fullmatch(r"[0-9a-fA-F]{8,}|\d{5,}", t)] or tokens
    return " ".join(t if not t.islower() else t.capitalize() for t in kept) + "." + ext.lower()


def pick_folder(text):
    listed = [l[2:].strip() for l in text.splitlines() if l.startswith("- ")]
    rest = words("\n".join(l for l in text.splitlines() if not l.startswith("- ")))
    if listed:
        return max(listed, key=lambda f: len(words(f) & rest))
    tags = re.search(r"^tags:\s*([^,\n]+)", text, re.I | re.M)
    if tags:
        return tags.group(1).strip().title()
    name = tidy_name(text)
    return name.rsplit(".", 1)[-1].upper() + " files"


def summary(text):
    paragraphs = [p for p in re.split(r"\n\s*\n", text) if p.strip()]
    body = max(paragraphs, key=len) if paragraphs else text
    return " ".join(sentences(body)[:3])[:500] or body[:300]


def best_sentence(text, key, desc, used):
    want = words(key + " " + desc)
    ranked = sorted(sentences(text), key=lambda s: -len(words(s) & want))
    for s in ranked:
        if s not in used:
            used.add(s)
            return re.sub(r"^[A-Z][\w ]{0,30}:\s+", "", s)
    return text.strip()[:200]


def mirror_variants(urls):
    out = []
    for u in urls:
        parts = urlsplit(u)
        host = parts.hostname or ""
        swap = {"127.0.0.1": "localhost", "localhost": "127.0.0.1"}.get(host)
        if swap:
            netloc = parts.netloc.replace(host, swap, 1)
            out.append(urlunsplit((parts.scheme, netloc, parts.path, parts.query, parts.fragment)))
    return out


def value(schema, text, key="", used=None):
    used = set() if used is None else used
    desc = schema.get("description", "")
    kind = schema.get("type")
    if isinstance(kind, list):
        kind = next((k for k in kind if k != "null"), "string")
    if "enum" in schema:
        return next((e for e in schema["enum"] if str(e).lower() in text.lower()), schema["enum"][0])
    if kind == "object" or "properties" in schema:
        return {k: value(v, text, k, used) for k, v in schema.get("properties", {}).items()}
    if kind == "array":
        items = schema.get("items", {})
        if items.get("type", "string") != "string":
            return [value(items, text, key, used)]
        urls = list(dict.fromkeys(m.rstrip(".,;:!?") for m in URL.findall(
            text.replace("hxxp", "http").replace("[.]", "."))))
        if "mirror" in (key + desc).lower():
            return mirror_variants(urls)
        return urls or [l.strip() for l in text.splitlines() if l.strip()][:10]
    if kind == "boolean":
        m = re.search(r'"%s"\s*:\s*(true|false)' % re.escape(key), text)
        return m is None or m.group(1) == "true"
    if kind in ("integer", "number"):
        m = re.search(r"-?\d+", text)
        return int(m.group()) if m else 0
    k = key.lower()
    if re.search(r"name|title", k):
        return tidy_name(text)
    if re.search(r"folder|dir|path", k):
        return pick_folder(text)
    if re.search(r"summary|abstract|gist", k):
        return summary(text)
    return best_sentence(text, key, desc, used)


class Handler(BaseHTTPRequestHandler):
    models = ["standin-echo"]

    def send_json(self, code, obj):
        data = json.dumps(obj).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path = urlsplit(self.path).path
        if path in ("/v1/models", "/models"):
            self.send_json(200, {"object": "list", "data": [
                {"id": m, "object": "model", "owned_by": "stand-in"} for m in self.models]})
        else:
            self.send_json(404, {"error": {"message": "no such path: " + path}})

    def do_POST(self):
        path = urlsplit(self.path).path
        if path not in ("/v1/chat/completions", "/chat/completions"):
            self.send_json(404, {"error": {"message": "no such path: " + path}})
            return
        try:
            req = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        except ValueError:
            self.send_json(400, {"error": {"message": "body is not JSON"}})
            return
        messages = req.get("messages") or []
        text_of = lambda role: "\n".join(m.get("content") or "" for m in messages
                                         if m.get("role") == role and isinstance(m.get("content"), str))
        user, everything = text_of("user"), text_of("system") + "\n" + text_of("user")
        fmt = req.get("response_format") or {}
        schema = (fmt.get("json_schema") or {}).get("schema") or schema_in(everything)
        answer = value(schema, user) if schema else {"text": summary(user)}
        content = json.dumps(answer, ensure_ascii=False)
        self.send_json(200, {
            "id": "chatcmpl-standin-%d" % int(time.time() * 1000),
            "object": "chat.completion",
            "created": int(time.time()),
            "model": req.get("model") or self.models[0],
            "choices": [{"index": 0, "message": {"role": "assistant", "content": content}, "finish_reason": "stop"}],
            "usage": {"prompt_tokens": len(everything.split()), "completion_tokens": len(content.split()),
                      "total_tokens": len(everything.split()) + len(content.split())},
        })


def main(argv):
    if len(argv) < 2 or not argv[1].isdigit():
        sys.exit(__doc__)
    args = argv[2:]
    if "--models" in args:
        Handler.models = [m for m in args[args.index("--models") + 1].split(",") if m]
    server = ThreadingHTTPServer(("127.0.0.1", int(argv[1])), Handler)
    print("llm stand-in on http://127.0.0.1:%s/v1" % argv[1], file=sys.stderr, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main(sys.argv)
