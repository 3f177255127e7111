CREATE TABLE `cfdservconstruc_tmp`(
  `IdCfdFactura` int(11) DEFAULT NULL,
  KEY `IdCfdFactura` (`IdCfdFactura`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci