"""Remplaçant de NoelShack pour les essais (NoelShack n'est pas joignable ici).

Serveur HTTP sur 127.0.0.1, port 8080 ou celui donné en argument, utilisé comme proxy
(http_proxy=http://127.0.0.1:8080) : il reçoit les URL complètes.
- POST http://www.noelshack.com/api.php avec une partie multipart « fichier » : garde les octets
  et répond le lien de la page, http://www.noelshack.com/<année>-<semaine>-<temps unix>-<nom>.
- GET http://image.noelshack.com/fichiers/<année>/<semaine>/<temps unix>-<nom> : rend les octets gardés.
"""
import datetime
import http.server
import re
import sys
import time
import urllib.parse

fichiers = {}


class NoelShack(http.server.BaseHTTPRequestHandler):
    def repondre(self, statut, corps, type_="text/plain"):
        self.send_response(statut)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_POST(self):
        url = urllib.parse.urlsplit(self.path)
        corps = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        limite = re.search(r'boundary="?([^";]+)', self.headers.get("Content-Type", ""))
        if url.netloc != "www.noelshack.com" or url.path != "/api.php" or not limite:
            return self.repondre(400, b"requete refusee")
        for partie in corps.split(b"--" + limite.group(1).encode()):
            entetes, _, donnees = partie.partition(b"\r\n\r\n")
            nom = re.search(rb'name="([^"]*)"', entetes)
            fichier = re.search(rb'filename="([^"]*)"', entetes)
            if nom and nom.group(1) == b"fichier" and fichier:
                nom_fichier = re.split(r"[\\/]", fichier.group(1).decode())[-1]
                annee, semaine, _ = datetime.date.today().isocalendar()
                cle = "%d/%02d/%d-%s" % (annee, semaine, int(time.time()), nom_fichier)
                fichiers[cle] = donnees[:-2]  # la limite suit un \r\n
                return self.repondre(200, ("http://www.noelshack.com/" + cle.replace("/", "-", 2)).encode())
        self.repondre(400, b"partie fichier absente")

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        cle = urllib.parse.unquote(url.path)[len("/fichiers/"):]
        if url.netloc == "image.noelshack.com" and url.path.startswith("/fichiers/") and cle in fichiers:
            return self.repondre(200, fichiers[cle], "application/octet-stream")
        self.repondre(404, b"introuvable")


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    http.server.ThreadingHTTPServer(("127.0.0.1", port), NoelShack).serve_forever()
