// The time card page's scrolling: the weekly agenda lists one card per day, its id the day's
// yyyyMMdd (the week row above it uses the same ids).
const agenda = () => document.querySelector(".weekly-agenda-container");
const card = id => agenda()?.querySelector(`li[id="${id}"]`);

export function scrollCardToTopOfView(id) {
    const list = agenda();
    const item = card(id);
    if (list && item)
        list.scrollTo({ top: list.scrollTop + item.getBoundingClientRect().top - list.getBoundingClientRect().top, behavior: "smooth" });
}

export function scrollCardIntoView(id) {
    scrollCardToTopOfView(id);
}

// Scrolling to an end of the list loads more cards there: the list loads them with its "Earlier"
// and "Later" buttons.
const more = text => [...(agenda()?.querySelectorAll("button") ?? [])].find(b => b.textContent.trim() === text)?.click();

export function scrollToTop() {
    agenda()?.scrollTo({ top: 0 });
    more("Earlier");
}

export function scrollToBottom() {
    const list = agenda();
    list?.scrollTo({ top: list.scrollHeight });
    more("Later");
}

// Waits (up to five seconds) for the card to be loaded, then scrolls it to the top.
export async function scrollCardToTopOfViewAsync(id) {
    for (let tries = 0; tries < 50 && !card(id); tries++)
        await new Promise(resolve => setTimeout(resolve, 100));
    scrollCardToTopOfView(id);
}

// Tells the list's component the id of the card at the top of the list each time another card
// scrolls there.
export function watchTopCard(ul, dotNet) {
    const list = ul.parentElement;
    let top = null;
    list.addEventListener("scroll", () => {
        const edge = list.getBoundingClientRect().top + 1;
        const item = [...ul.querySelectorAll(":scope > li[id]")].find(li => li.getBoundingClientRect().bottom > edge);
        if (item && item.id !== top) {
            top = item.id;
            dotNet.invokeMethodAsync("TopCardChanged", top);
        }
    });
}
