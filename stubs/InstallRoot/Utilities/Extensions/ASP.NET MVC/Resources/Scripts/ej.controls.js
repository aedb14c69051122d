/* Stand-in install root: the script that a converted project gets. */
window.ejControls = window.ejControls || {};
