# FTP server for common's downloads (stand-in set-up, started by ftp.sh): Debian's pyftpdlib serving ROOT
# read-only on 127.0.0.1:PORT to user administrator. Usage: python3 ftp_server.py ROOT PORT PASSWORD
# Mono's FtpWebRequest sends SIZE (ftp_client.Get_FileSize) without TYPE I first, which pyftpdlib refuses
# in ASCII mode ("550 SIZE not allowed in ASCII mode"), so SIZE is answered as in binary mode.
import logging
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        kept, self._current_type = self._current_type, 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = kept


root, port, password = sys.argv[1:4]
logging.basicConfig(level=logging.INFO, format='%(asctime)s %(message)s')
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user('administrator', password, root, perm='elr')
FTPServer(('127.0.0.1', int(port)), Handler).serve_forever()
