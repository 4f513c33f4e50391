#!/usr/bin/env python3
# Stand-in for the update server of Update.loadXmlFromUrl* (local runs only): it serves the files of
# stubs/actualizaciones/ (e.g. Ejemplo/Actualizacion/versionapp.xml) on 127.0.0.1, port 18080 (the
# example's servidorActualizacion) or the one given as first argument, answering GET and the empty
# POST that Update sends.
import functools, http.server, os, sys

class Handler(http.server.SimpleHTTPRequestHandler):
    do_POST = http.server.SimpleHTTPRequestHandler.do_GET

folder = os.path.join(os.path.dirname(os.path.abspath(__file__)), "actualizaciones")
port = int(sys.argv[1]) if len(sys.argv) > 1 else 18080
http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder)).serve_forever()
