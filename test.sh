#!/usr/bin/env bash
# Starts MariaDB when it is not answering, prepares the database dbo and its user, loads the
# module's schema, then builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS dbo;
CREATE USER IF NOT EXISTS 'gallery'@'localhost' IDENTIFIED BY 'gallery';
GRANT ALL PRIVILEGES ON dbo.* TO 'gallery'@'localhost';"
mariadb dbo < src/ImageAlbumGallery.sql
dotnet test
