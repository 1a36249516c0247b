/* Stand-in for the iOS StoreKit native side: prints each request; the store's answers come from the host. */
#include <stdio.h>

void _purchaseItem(const char *id) { printf("StoreKit: purchase %s\n", id); fflush(stdout); }

void _restoreNonConsumableItems(void) { printf("StoreKit: restore non-consumable items\n"); fflush(stdout); }
