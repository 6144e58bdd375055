// Pinch and double-tap zoom for MainLayout: init hooks the touch events of the page and reports them
// to the layout's JSInvokable methods: OnPinchUpdated(scale, midPointX, midPointY) with each step's
// change of scale, OnPinchEnded() when the fingers lift, OnDoubleTapZoom(tapX, tapY) on a double tap.
window.pinchZoomFunctions = {
    init: function (dotNetRef) {
        let lastDistance = 0;
        let pinching = false;
        let lastTap = 0;

        const distance = (touches) => Math.hypot(touches[0].clientX - touches[1].clientX, touches[0].clientY - touches[1].clientY);

        document.addEventListener('touchstart', (e) => {
            if (e.touches.length === 2) {
                pinching = true;
                lastDistance = distance(e.touches);
            }
        }, { passive: true });

        document.addEventListener('touchmove', (e) => {
            if (!pinching || e.touches.length !== 2) return;
            const now = distance(e.touches);
            if (lastDistance > 0) {
                const midX = (e.touches[0].clientX + e.touches[1].clientX) / 2;
                const midY = (e.touches[0].clientY + e.touches[1].clientY) / 2;
                dotNetRef.invokeMethodAsync('OnPinchUpdated', now / lastDistance, midX, midY);
            }
            lastDistance = now;
        }, { passive: true });

        document.addEventListener('touchend', (e) => {
            if (pinching && e.touches.length < 2) {
                pinching = false;
                lastDistance = 0;
                dotNetRef.invokeMethodAsync('OnPinchEnded');
                return;
            }
            if (e.touches.length === 0 && e.changedTouches.length === 1) {
                const now = Date.now();
                if (now - lastTap < 300) {
                    const touch = e.changedTouches[0];
                    dotNetRef.invokeMethodAsync('OnDoubleTapZoom', touch.clientX, touch.clientY);
                    lastTap = 0;
                } else {
                    lastTap = now;
                }
            }
        }, { passive: true });
    }
};
