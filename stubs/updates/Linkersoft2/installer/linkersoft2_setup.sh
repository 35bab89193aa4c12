#!/bin/sh
# Stand-in for the Linkersoft2 installer on the update server: it only records that it ran.
echo "Linkersoft2 installer stand-in ran at $(date)" >> "${TMPDIR:-/tmp}/linkersoft2_setup.log"
